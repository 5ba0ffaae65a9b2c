/*
 * Flappy-style minigame shown while the main scene loads additively in the background. Tap starts
 * a round and gives the meemo upward force, and Update moves it and scrolls pooled firewalls,
 * scoring each one that passes the meemo's x. Dying stores the best score. On the next tap, a fade
 * either hands over to StoreGeneral.RealStart when the store is ready or revives the player for
 * another round. RefreshCanvas redraws the labels and a combined loading percentage every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MeemoFlap : MonoBehaviour {

	public static MeemoFlap instance;
	public GameObject meemo;
	public Firewall[] firewalls;
	/// <summary>
	/// All firewalls start in deadFirewalls and move between the two lists as they spawn and leave
	/// the screen.
	/// </summary>
	private List<Firewall> activeFirewalls;
	private List<Firewall> deadFirewalls;

	/// <summary>
	/// active means a round is running. alive without active is the idle "TAP!" bobbing state, and
	/// neither flag set is the game-over screen.
	/// </summary>
	private bool active = false;
	private bool alive = true;
	private bool newRecord = false;

	private AsyncOperation asyncop;

	/// <summary>
	/// Tap ignores input while tapCD is positive; Died sets it to half a second.
	/// </summary>
	private float tapCD;

	private float waveTime;

	private float nextFirewall;
	private int points;
	private int best;
	private float force;
	private const float jump = 7;

	/// <summary>
	/// A fade lasts timeFadeMax seconds, and its action fires at the midpoint, when the overlay is
	/// fully opaque.
	/// </summary>
	private const float timeFadeMax = 1;
	private float timeFade;
	private bool fadeForGame;


	public Text label;
	public Text gameOver;
	public Text gameOverTitle;

	public static bool preloaded = false;

	public Image fade;
	public Text loadText;

	public void Awake () {
		preloaded = true;
		instance = this;

		activeFirewalls = new List<Firewall> ();
		deadFirewalls = new List<Firewall> ();
		deadFirewalls.AddRange (firewalls);
	}

	private IEnumerator Load () {
		Debug.Log ("loading");
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		// Loads build index 2 additively at low background priority; asyncop feeds the loading
		// readout.
		asyncop = Application.LoadLevelAdditiveAsync (2);
		yield return asyncop;
	}

	public void Start () {
		StartCoroutine (Load ());

		best = PlayerPrefs.GetInt ("mf_best", 0);
		RefreshCanvas ();
	}

	public void Hit () {
		Died ();
		meemo.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void Revive () {
		meemo.GetComponent<SpriteRenderer>().enabled = true;
		ResetMeemo ();
		points = 0;
		alive = true;
		active = false;
		newRecord = false;
		RefreshCanvas ();

		nextFirewall = 0f;
		foreach (Firewall fw in activeFirewalls) {
			deadFirewalls.Add (fw);
			fw.Deactivate ();
		}
		activeFirewalls.Clear ();


	}

	private void ResetMeemo () {
		meemo.transform.localPosition = new Vector3 (-1.39f, 1.63f, 1f);
		meemo.transform.rotation = Quaternion.identity;
		waveTime = 0;
	}

	public void Died () {
		alive = false;
		active = false;
		tapCD = 0.5f;

		if (points > best) {
			newRecord = true;
			best = points;
			PlayerPrefs.SetInt ("mf_best", points);
		}

		RefreshCanvas ();
	}

	public void Update () {
		bool fadeWasOn = timeFade > 0;

		if (tapCD > 0) {
			tapCD -= Time.deltaTime;
		}

		if (fadeWasOn) {
			float oldTime = timeFade;
			timeFade -= Time.deltaTime;
			// Alpha rises from 0 to 1 over the first half and falls back over the second: timeFade
			// 0.75 gives 0.5, 0.5 gives 1, and 0.25 gives 0.5.
			fade.color = new Color (0, 0, 0, timeFade > timeFadeMax * 0.5f ? 1 - ((timeFade - timeFadeMax*0.5f) / (timeFadeMax*0.5f)) : (timeFade) / (timeFadeMax*0.5f));

			// True only on the frame timeFade crosses the midpoint downward, so the action runs
			// once per fade.
			if (oldTime > timeFadeMax * 0.5f && timeFade < timeFadeMax * 0.5f) {
				if (fadeForGame) {
					transform.root.gameObject.SetActive (false);
					StoreGeneral.instance.RealStart ();
				} else {
					Revive ();
				}
			}
		}

		if (active) {
			UpdateMeemo ();
			UpdateObstacles ();
		} else if (alive) {
			waveTime += Time.deltaTime;
			meemo.transform.localPosition = new Vector3 (-1.39f, 1.63f, 1f) + Vector3.up * Mathf.Sin (waveTime) * 0.5f;
		}

		RefreshCanvas ();
	}

	private void UpdateObstacles () {
		float lastX = meemo.transform.localPosition.x;
		nextFirewall -= Time.deltaTime;
		// A firewall spawns every 1.5 seconds while the pool has one free; Activate gets a random
		// integer from 2 to 7.
		if (nextFirewall <= 0f && deadFirewalls.Count > 0) {
			Firewall fw = deadFirewalls [0];
			deadFirewalls.RemoveAt (0);
			activeFirewalls.Add (fw);
			fw.Activate (Random.Range(2, 8));
			nextFirewall = 1.5f;
		}

		// Iterates backwards because firewalls are removed from the list inside the loop.
		for (int i = activeFirewalls.Count - 1; i >= 0; --i) {
			Firewall fw = activeFirewalls [i];
			float cachePos = fw.transform.localPosition.x;
			fw.GameUpdate (Time.deltaTime);

			// A point is scored when a firewall moves from right of the meemo's x to left of it
			// within this frame.
			if (cachePos > lastX && fw.transform.localPosition.x < lastX) {
				AddPoint();
			}

			// A firewall is recycled on the frame it crosses x = -4.3.
			if (cachePos > -4.3) {
				if(fw.transform.localPosition.x < -4.3) {
					activeFirewalls.RemoveAt(i);

					fw.Deactivate ();
					deadFirewalls.Add (fw);
				}
			}
		}
	}

	private void AddPoint () {
		points++;
		RefreshCanvas ();
	}

	public void Tap() {
		if (timeFade > 0 || tapCD > 0) {
			return;
		}

		// A tap after death starts a fade instead of a new round; the fade's target depends on
		// StoreGeneral.ready.
		if (!alive) {
			DoFade (StoreGeneral.ready);
		} else if (alive && !active) {
			active = true;
			RefreshCanvas ();
		}
		// Runs after the branch above, so the tap that starts a round also makes the first jump.
		if (alive && active) {
			force = jump;
		}
	}

	private void DoFade (bool _goGame) {
		timeFade = timeFadeMax;
		fadeForGame = _goGame;
	}

	private void UpdateMeemo () {
		// Gravity lowers force by 20 per second, and force stays within -15 to the jump value of
		// 7.
		force -= Time.deltaTime * 20;
		force = Mathf.Clamp (force, -15, jump);

		Quaternion wanted;
		Quaternion current = meemo.transform.rotation;
		// The meemo noses down toward -90 degrees once falling faster than 3; otherwise it tilts
		// up toward 20 degrees.
		if (force <= -3f) {
			wanted = Quaternion.Lerp (current, Quaternion.Euler (0f, 0f, -90f), Time.deltaTime * 3);
		} else {
			wanted = Quaternion.Lerp (current, Quaternion.Euler (0f, 0f, 20f), Time.deltaTime * 10);
		}

		float y = meemo.transform.localPosition.y;
		float oldY = y;
		y += force * Time.deltaTime;

		// Death fires once, when y first reaches the floor at -3; the clamp below then keeps y
		// between -3 and 6.
		if (oldY > -3 && y <= -3) {
			Died ();
		}

		y = Mathf.Clamp (y, -3, 6);
		meemo.transform.localPosition = new Vector3 (meemo.transform.localPosition.x, y, meemo.transform.localPosition.z);
		meemo.transform.rotation = wanted;
	}

	private void RefreshCanvas () {
		label.gameObject.SetActive (active);
		gameOverTitle.gameObject.SetActive (!active);
		gameOver.gameObject.SetActive (!active && !alive);

		if (active) {
			label.text = points.ToString ();
		} else {
			string endText = string.Empty;
			string titleText = string.Empty;
			if (alive) {
				titleText = "TAP!";
			} else {
				titleText = newRecord ? "NEW RECORD!" : "GAME OVER";
				endText = "SCORE: " + points.ToString () + "\nBEST: " + best.ToString ();
			}

			gameOver.text = endText;
			gameOverTitle.text = titleText;
		}

		float loaded = 0;
		bool completed = false;
		// StoreGeneral.loadProgress supplies 75% of the readout and the scene load 25%. The added
		// 0.1 lets progress 0.9 count as full: 1 × 0.75 + 1 × 0.25 = 1, so loading is complete.
		loaded = StoreGeneral.loadProgress * 0.75f;

		if (asyncop != null) {
			loaded += Mathf.Clamp01 (asyncop.progress+0.1f) * 0.25f;
			if (loaded >= 1) {
				completed = true;
			}
		}

		if (asyncop != null && completed) {
			loadText.text = "SWEET SINS LOADED";
		} else {
			string dots = string.Empty;
			// Shows 0 to 3 dots, advancing twice per second and padded with spaces to four
			// characters.
			int pt = Mathf.FloorToInt (Time.realtimeSinceStartup * 2 % 4);
			int b = 0;
			for (; b < pt; ++b) {
				dots += ".";
			}
			for (; b < 4; ++b) {
				dots += " ";
			}
			loadText.text = "LOADING" + dots + (loaded*100).ToString ("0") + "%";
		}
	}

	/// <summary>
	/// Starts a fade that ends in StoreGeneral.RealStart.
	/// </summary>
	public void FinallyLoadLevel () {
		DoFade (true);
	}
}
