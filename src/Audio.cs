using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects and music loops. Sound output is a device this build does not drive: each clip
/// plays nothing, but what is playing, looping, fading or paused is kept here. One-shots need
/// Options.sound; music loops need Options.music, other loops Options.sound.
/// </summary>
public class Audio : MonoBehaviour {

	public static Audio instance;

	public enum Clips {
		Bonus,
		BreakWall,
		Button,
		ButtonBuy,
		EnemyHit,
		Fireball,
		Jackpot,
		Menu,
		Mission,
		Photo,
		Pinata,
		PinataHit,
		PlayerDie,
		Powerup,
		Prize,
		RecordBar,
		Rune,
		Soul,
		Soul1,
		Soul2,
		Soul3,
		Soul4,
		Swipe,
		Thunder,
	}

	/// <summary>
	/// A clip that repeats until stopped. level is its fade, 0..1.
	/// </summary>
	public class Loop {
		public Clips clip;
		public bool pausable;
		public bool music;
		public bool paused;
		public float level;
		public bool fadingIn;
		public bool fadingOut;
	}

	/// <summary>
	/// A clip played once; it is over when time runs out.
	/// </summary>
	public class Shot {
		public Clips clip;
		public bool paused;
		public float time;
	}

	// Length of a one-shot and of a fade, in seconds.
	const float shotLength = 1f;
	const float fadeLength = 1f;

	public List<Shot> shots = new List<Shot>();
	public List<Loop> loops = new List<Loop>();

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Plays a clip once. pan goes from -1 (left) to 1 (right).
	/// </summary>
	public void Play(Clips _clip, float _volume = 1f, float _pan = 0f){
		if(!Options.sound){
			return;
		}
		Shot shot = new Shot();
		shot.clip = _clip;
		shot.time = shotLength;
		shots.Add(shot);
	}

	/// <summary>
	/// Plays a clip once, cutting off the same clip if it is still playing, for rapid repeats.
	/// </summary>
	public void PlayQuick(Clips _clip){
		if(!Options.sound){
			return;
		}
		shots.RemoveAll(s => s.clip == _clip);
		Play(_clip);
	}

	/// <summary>
	/// Starts a loop; nothing starts (null) while its setting is off. Each call starts one more
	/// loop, so callers stop the old one first.
	/// </summary>
	public Loop StartLoop(Clips _clip, float _volume, float _pan, bool _fadeIn, bool _pausable, bool _music){
		if(_music ? !Options.music : !Options.sound){
			return null;
		}
		Loop loop = new Loop();
		loop.clip = _clip;
		loop.pausable = _pausable;
		loop.music = _music;
		loop.fadingIn = _fadeIn;
		loop.level = _fadeIn ? 0f : 1f;
		loops.Add(loop);
		return loop;
	}

	public void StopLoop(Clips _clip){
		loops.RemoveAll(l => l.clip == _clip);
	}

	/// <summary>
	/// Stops a loop gradually: it fades out over fadeLength and is then removed.
	/// </summary>
	public void FadeLoop(Clips _clip){
		foreach(Loop l in loops){
			if(l.clip == _clip){
				l.fadingIn = false;
				l.fadingOut = true;
			}
		}
	}

	/// <summary>
	/// Pauses every one-shot and every pausable loop; UnPauseAll resumes exactly those.
	/// </summary>
	public void PauseAll(){
		foreach(Shot s in shots){
			s.paused = true;
		}
		foreach(Loop l in loops){
			if(l.pausable){
				l.paused = true;
			}
		}
	}

	public void UnPauseAll(){
		foreach(Shot s in shots){
			s.paused = false;
		}
		foreach(Loop l in loops){
			l.paused = false;
		}
	}

	/// <summary>
	/// Runs on unscaled time, as sound does while the game is paused. A setting switched off
	/// silences what it covers.
	/// </summary>
	void Update(){
		float dt = Time.unscaledDeltaTime;

		if(!Options.sound){
			shots.Clear();
		}
		loops.RemoveAll(l => l.music ? !Options.music : !Options.sound);

		for(int i = shots.Count - 1; i >= 0; i--){
			if(!shots[i].paused){
				shots[i].time -= dt;
				if(shots[i].time <= 0f){
					shots.RemoveAt(i);
				}
			}
		}

		for(int i = loops.Count - 1; i >= 0; i--){
			Loop l = loops[i];
			if(l.paused){
				continue;
			}
			if(l.fadingIn){
				l.level = Mathf.Min(1f, l.level + dt / fadeLength);
				l.fadingIn = l.level < 1f;
			}
			if(l.fadingOut){
				l.level -= dt / fadeLength;
				if(l.level <= 0f){
					loops.RemoveAt(i);
				}
			}
		}
	}
}
