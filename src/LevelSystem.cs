using UnityEngine;

/// <summary>
/// Distance of the run and the level being played: limbo (no run), the normal levels, and the bonus
/// (fever) level reached through a portal. Ticked by Control.
/// </summary>
public class LevelSystem : MonoBehaviour {
	public static LevelSystem instance;

	/// <summary>
	/// Metres run; kept after death so the results can read it.
	/// </summary>
	public float metros;
	public bool limbo = true;
	public bool onBonus;
	public bool onBonusVisually;

	// Metres per world unit scrolled: at the start speed of 6 units per second a run covers 24 m/s.
	const float metrosPerUnit = 4f;
	// Speed ratio over the start speed: 1 at 0 m, 2 at 20000 m and beyond.
	const float metrosToDouble = 20000f;
	const float maxSpeedProp = 2f;

	float bonusTime;
	float recordDistance;
	bool recordShown;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// A new run: distance 0, a normal level, the best distance so far marked by the record bar.
	/// </summary>
	public void StartRun() {
		metros = 0f;
		limbo = false;
		onBonus = false;
		onBonusVisually = false;
		recordDistance = Achievements.GetValue(MissionManagement.Values.Metros);
		recordShown = recordDistance <= 0f;
	}

	/// <summary>
	/// Returns the metres run this frame.
	/// </summary>
	public float Tick(float _delta) {
		float run = Control.speed * Control.speedMult * Control.globalMult * _delta * metrosPerUnit;
		metros += run;

		Control.speedProp = Mathf.Min(maxSpeedProp, 1f + metros / metrosToDouble);

		// The bar is spawned on top so that it reaches the player's height at the record distance.
		if(!recordShown && !Tutorial.running && metros >= recordDistance - (Flow.topY - Control.instance.player.transform.position.y) * metrosPerUnit) {
			recordShown = true;
			EntityPool.Spawn(Flow.recordBar, new Vector3(0f, Flow.topY, 0f));
		}

		// The tutorial times its own bonus level.
		if(onBonus && bonusTime > 0f && !Tutorial.running) {
			bonusTime -= _delta * Control.globalMult;
			if(bonusTime <= 0f) {
				Flow.instance.EndLevel();
			}
		}

		return run;
	}

	/// <summary>
	/// A portal was entered: into the bonus level for Skills.GetFeverTime() seconds, or out of it.
	/// The look follows at the fade's midpoint (Control.ClearScene).
	/// </summary>
	public void Portal() {
		onBonus = !onBonus;
		bonusTime = onBonus ? Skills.GetFeverTime() : 0f;
	}

	public void EndRun() {
		limbo = true;
		onBonus = false;
		onBonusVisually = false;
	}
}
