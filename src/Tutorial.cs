/*
 * Runs the scripted tutorial as a Section whose static running flag other code reads. Update shows
 * the message child mes/<step> while text or textExtra is set, counts textTime down to an
 * automatic Tap, and plays the fade transition that Died starts. Otherwise it hands the frame to
 * the current stage: step 0 to Update0, 1 to Update1, 2 to Update3, 3 to Update4. Each stage
 * spawns waves through Flow and, once its goal is met, increments step and re-arms the text
 * timers. Update4 ends the tutorial by saving the tutorial flag and clearing running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Tutorial : Section {
	public static bool running = false;

	/// <summary>
	/// Current stage; it also names the message child mes/&lt;step&gt; to show.
	/// </summary>
	public int step;

	public bool resetBoosts;
	
	public GameObject soul;
	
	public GameObject button;
	
	/// <summary>
	/// While true the canvas blocks input and the stage logic is paused; Tap clears it.
	/// </summary>
	public bool text = true;
	public bool doBonus;
	
	private const int textOffset = 130;
	private const int titleOffset = 196;

	public bool onTransition;
	bool doChange;
	/// <summary>
	/// Countdown to an automatic Tap; textExtra keeps the message visible that much longer after it
	/// runs out.
	/// </summary>
	float textTime = 3f;
	/// <summary>
	/// Fade length; the first half darkens the screen and the second clears it.
	/// </summary>
	float transitionTime = 0.75f;
	float transitionMaxTime = 0.75f;
	public float textExtra;

	public void Check()
	{
		// Runs only when the saved tutorial flag is unset, and shows the section only while in
		// limbo.
		running = !SaveCentral.GetBool ("tutorial");
		if (running && LevelSystem.instance.limbo) {
			Show ();
		}
		transform.Find ("mes/" + step.ToString()).gameObject.SetActive (false);
	}

	public override void Show()
	{
		AnalyticsSS.DoEvent ("starttutorial");
		gameObject.SetActive (true);
	}

	public void Reset()
	{
		step0_ministep = 0;
		step1_ministep = 0;
		step3_enemy_present = false;
		step3_megastep = 0;
		step4_megastep = 0;
		step4_time = 5f;
		
		textTime = 3f;
		text = true;
		doBonus = false;
		resetBoosts = true;
		
		step = 0;	
		doBonus = false;
	}

	public void Tap()
	{
		// Dismissing text for stages 0 to 3 hides the message and lets Update dispatch the stage.
		if (step < 4) {
			text = false;
			transform.Find ("mes/" + step.ToString ()).gameObject.SetActive (false);
		}

		// From step 4 on, with no portal present, the tutorial UI is hidden and Control clears it.
		if (step >= 4 && !Flow.instance.PortalPresent())
		{
			doBonus = false;
			transform.Find ("mes/4").gameObject.SetActive (false);

			StoreGeneral.instance.tutorial.Hide ();
			Control.instance.ClearTutorial ();
		}

		if (!running || LevelSystem.instance.limbo) {
			return;
		}

	}

	public void Portal()
	{
		// Arming doBonus starts the step4_time countdown in Update4.
		if (running && step == 3 && !doBonus)
		{
			doBonus = true;
		}

		if (step == 4)
		{
			doBonus = false;
			text = true;
			textTime = 3f;
		}
	}

	public void Transition()
	{
		StoreGeneral.instance.fade.GetComponent<Image> ().color = new Color(1f, 1f, 1f, 0f);

		transitionTime = transitionMaxTime;
		onTransition = true;
		doChange = false;
	}

	public void Update()
	{
		// While the HUD shows its own message, everything below waits, including the transition.
		if (StoreGeneral.instance.hud.mesTime > 0f) {
			transform.Find ("mes/" + step.ToString ()).gameObject.SetActive (false);
			return;
		}
		if (button == null) {
			button = transform.Find ("play_button").gameObject;	
		}	

		GetComponent<CanvasGroup> ().blocksRaycasts = text;
		GetComponent<CanvasGroup> ().interactable = text;

		if (textExtra > 0f && textTime <= 0f)
		{
			textExtra -= Time.deltaTime;
			if (textExtra <= 0f)
			{
				transform.Find ("mes/" + step.ToString ()).gameObject.SetActive (false);
			}
		}

		bool ok = true;
		// ok is false for the first half of a transition, which holds textTime and keeps the
		// message hidden while the screen darkens.
		if (onTransition && transitionTime > transitionMaxTime / 2f) {
			ok = false;
		}

		if (textTime > 0f && ok) {
			textTime -= Time.deltaTime;

			if (textTime < 0f)
			{
				Tap ();
			}
		}

		if (text || textExtra > 0f) {		
			if (ok && step < 5 && StoreGeneral.inGame)
				transform.Find ("mes/" + step.ToString ()).gameObject.SetActive (true); 
		}

		// Outside a running tutorial, or in limbo, only the message handling above runs.
		if (LevelSystem.instance.limbo || !running) {
			return;	
		}

		if (onTransition) {
			float alpha = 1f;
			float aux = transitionMaxTime / 2f;
			transitionTime -= Time.unscaledDeltaTime;

			// Zeroing globalMult freezes the timers that scale by it for the whole fade.
			Control.globalMult = 0f;

			// With aux = 0.375, the first half maps transitionTime 0.75→0.375 to alpha 1→0 and the
			// second half maps 0.375→0 to alpha 0→1. Since the lerp goes from opaque to clear, the
			// image darkens and then clears, e.g. opacity 0.5 at 0.5625.
			if (transitionTime > aux) {
				alpha = (transitionTime - aux) / aux;
			} else {
				alpha = 1f - (transitionTime / aux);

				// doChange makes ClearScene run once, at the midpoint when the screen is fully
				// opaque.
				if (!doChange)
				{
					Control.instance.ClearScene ();
					doChange = true;
				}
			}

			Color t1 = StoreGeneral.instance.fade.GetComponent<Image> ().color;
			t1 .a = 1f;
			Color t3 = t1;
			t3 .a = 0f;
			StoreGeneral.instance.fade.GetComponent<Image> ().color = Color.Lerp (t1, t3, alpha);

			if (transitionTime <= 0f) {
				onTransition = false;
				Control.globalMult = 1f;
			}

			StoreGeneral.instance.fade.GetComponent<Image> ().enabled = onTransition;
		} else {
			if (!text) {
				switch (step) {
				case 0:
					Update0 ();
					break;
				case 1:
					Update1 ();
					break;
				case 2:
					Update3 ();
					break;
				case 3:
					Update4 ();
					break;
				}
			}
		}
	}
	
	#region step0
	float nextSpawn;
	int step0_ministep;
	void Update0()
	{
		// One of five scripted waves is spawned every 3 scaled seconds.
		nextSpawn -= Time.deltaTime * Control.speedMult * Control.speedProp;
		
		if (nextSpawn <= 0f && step0_ministep < 5)
		{
			nextSpawn = 3f;
			string bg = "megabrick";
			
			string[] s = new string[3]{"","",""};
			// posIn is the lane the player should move to and posProt a lane that also counts as
			// safe; SideArrow skips the arrow when the player is in either. -1 means there is no
			// second lane.
			int posIn = 0;
			int posProt = -1;
			
			switch (step0_ministep)
			{
			case 0:
				s = new string[3]{"","megabrick",""};
				posIn = 0;
				posProt = 2;
				break;
			case 1:
				s = new string[3]{bg,"",""};
				posIn = 1;
				posProt = 2;
				break;
			case 2:
				s = new string[3]{"","megabrick",bg};
				posIn = 0;
				break;
			case 3:
				s = new string[3]{bg,"",""};
				posIn = 1;
				posProt = 2;
				break;
			case 4:
				s = new string[3]{"brick","brick",""};
				posIn = 2;
				break;
			}
			
			StartCoroutine (WaitSide (posIn, posProt));
			
			Flow.instance.SpawnWave (s); 

			step0_ministep++;
		}

		// After three waves have spawned, the stage ends on the first frame with no active Brick;
		// the next message appears after 1 s and stays 2 s beyond that.
		if (step0_ministep > 2)
		{
			bool sigo = false;
			
			for (int i=0; i<EntityPool.activeEntities.Count; i++)
			{
				if (EntityPool.activeEntities[i] is Brick)
				{
					sigo = true;
				}
			}
			
			if (!sigo)
			{
				text = true;
				step++;
				textTime = 1f;
				textExtra = 2f;
			}
		}
	}
	#endregion

	public void Step3Enemy()
	{
		if (step == 2) {
			step3_megastep++;
			step3_enemy_present = false;
		}
	}

	public void Step1EnemyVoid()
	{
		step3_enemy_present = false;
	}

	public void Died()
	{
		if (onTransition)
			return;
		Transition();
		Control.instance.danger = false;

		// Resetting the stage-0 counter replays the waves from the first.
		if (step == 0)
			step0_ministep = 0;
		
		textTime = 1.5f;
		
		if (step == 2) {
			step3_enemy_present = false;    
		}
		
		text = true;
		// Puts Flow's current lane back to index 1.
		Flow.instance.current = 1;
	}

	#region step1
	int step1_ministep;
	void Update1()
	{
		// Counts calls where Flow.TutorialSouls returns true; after two, the stage waits until no
		// Soul remains active.
		if (step1_ministep < 2)
		{
			if (Flow.instance.TutorialSouls())
				step1_ministep ++;
		}	
		
		if (step1_ministep >= 2)
		{
			bool sigo = false;
			
			for (int i=0; i<EntityPool.activeEntities.Count; i++)
			{
				if (EntityPool.activeEntities[i] is Soul)
				{
					sigo = true;
				}
			}
			
			if (!sigo)
			{
				text = true;
				step++;
				textTime = 2f;
				textExtra = 1f;
			}
		}
		
		
	}
	#endregion

	#region step2
	bool step3_enemy_present;
	int step3_megastep;
	void Update3()
	{
		// Only entries 1 and 2 are reached, since megastep stays below 3: mummies go to lane 1,
		// then to lane 2.
		int[] pos_enemy = new int[10] {0,1,2,1,0,1,2,0,1,2};
		
		// step3_enemy_present blocks the next spawn until Step3Enemy, Step1EnemyVoid or Died
		// clears it; only Step3Enemy advances the count.
		if ( !step3_enemy_present && step3_megastep < 3)
		{
			step3_enemy_present = true;

			if (step3_megastep == 0)
			{
				// Megastep 0 is a wall, with the up arrow shown over lane 1.
				Flow.instance.DoWall();
				StartCoroutine (WaitUp (1));
			}
			else
			{
				string[] s = new string[3];
				int pos = pos_enemy [step3_megastep];
				s [pos] = "mummy";
				
				StartCoroutine (WaitUp (pos));					
				Flow.instance.SpawnWave (s);
			}
		}

		if (step3_megastep >= 3)
		{
			text = true;
			step ++;
			textTime = 1.5f;
			textExtra = 1.5f;
		}

	}
	#endregion
	
	#region step3
	int step4_megastep;
	float step4_time = 5f;
	void Update4()
	{
		if (step4_megastep == 0)
		{
			Flow.instance.TutorialSouls ();
			nextSpawn -= Time.deltaTime * Control.speedMult * Control.speedProp;	
			if (nextSpawn <= 0f) {
				nextSpawn = UnityEngine.Random.Range (2f, 4f);
			
				// A wall is chosen 25% of the time when Flow's streak is 0 and its space exceeds
				// 1.
				if (Flow.instance.streak == 0 && Flow.instance.space > 1 && UnityEngine.Random.value < 0.25f) {
					Flow.instance.DoWall ();
				} else {
					string[] s = new string[]{"","",""};
					int pos = UnityEngine.Random.Range (0, 3);
					// Rerolls until the lane is neither the current one nor, while change is
					// nonzero, the previous one; with three lanes at least one always qualifies.
					while (pos == Flow.instance.current || (Flow.instance.change != 0 && pos == Flow.instance.prev))
						pos = UnityEngine.Random.Range (0, 3);
				
					// A second brick, 25% of the time when change is 0, goes to the only lane that
					// is neither current nor pos, leaving the current lane as the only clear one.
					if (UnityEngine.Random.value < 0.25f && Flow.instance.change == 0) {
						int pos2 = UnityEngine.Random.Range (0, 3);
						while (pos2 == Flow.instance.current || pos2 == pos)
							pos2 = UnityEngine.Random.Range (0, 3);

						s [pos2] = "brick"; 
					}
				
					s [pos] = "brick"; 
					Flow.instance.SpawnWave (s); 
				} 
			}
			
			// A full dash meter triggers Summon and moves on to the bonus phase.
			if (Control.instance.dash >= 1f)
			{
				Control.instance.Summon ();
				
				step4_megastep++;
			}
		}
		else
		{
			// step4_time only runs down once Portal has set doBonus. When it passes zero the
			// tutorial ends, and the saved flag makes Check leave running false afterwards.
			if (doBonus)
				step4_time -= Time.deltaTime;
			Flow.instance.HandleBonus (Time.deltaTime);
			if (step4_time < 0f)
			{
				step++;
				MissionManagement.StartGame ();

				Audio.instance.FadeLoop (Audio.Clips.Menu);
				
				SaveCentral.SetBool ("tutorial", true);
				resetBoosts = true;
				running = false;
				
				Flow.instance.EndLevel ();
				
				AnalyticsSS.DoEvent ("endtutorial");
			}
		}
	}
	#endregion
	
	IEnumerator WaitSide(int _target, int _safe)
	{
		yield return new WaitForSeconds (0.75f);
		SideArrow (_target, _safe);
	}

	IEnumerator WaitUp(int _pos)
	{
		yield return new WaitForSeconds (0.75f);
		UpArrow (_pos);
	}
	
	void UpArrow(int _pos)
	{
		Vector3 t = transform.Find ("mes/aUp").transform.position;
		// Places the arrow over the lane's x from Flow.GetPos; toggling it off and then on
		// re-enables it even when it is already active.
		t.x = Flow.GetPos (_pos);
		transform.Find ("mes/aUp").transform.position = t;
		
		transform.Find ("mes/aUp").gameObject.SetActive(false);
		transform.Find ("mes/aUp").gameObject.SetActive(true);
	}
	
	void SideArrow(int _target, int _safe)
	{
		if (_target == Control.instance.currentTarget || _safe == Control.instance.currentTarget)
			return;
		
		string key = "mes/aLeft";
		
		// Between the outer lanes the choice differs from the general rule below: target 0 from
		// lane 2 gives aRight, and target 2 from lane 0 gives aLeft.
		if (_target == 0 && Control.instance.currentTarget == 2)
			key = "mes/aRight";
		
		else if (_target == 2 && Control.instance.currentTarget == 0)			
			key = "mes/aLeft";
		
		else
			key = _target > Control.instance.currentTarget? "mes/aRight":"mes/aLeft";


		
		transform.Find (key).gameObject.SetActive(false);
		transform.Find (key).gameObject.SetActive(true);		
		

	}
}
