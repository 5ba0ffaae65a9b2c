/*
 * Builds shareable screenshots and grants social rewards when the player comes back to the app.
 * HomePic, RecordPic, PetPic and StatsPic only store flags and a callback; LateUpdate then starts
 * the matching coroutine. That coroutine lays out one share scene, enables the capture camera,
 * opens the native share sheet with a screenshot and later schedules CheckStart through rtime.
 * Each reward path writes a "trying" flag both to SaveCentral and to a field. OnApplicationFocus
 * grants from the fields when focus returns, CheckStart grants from the saved flags, and both
 * clear the fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Examples;

public class SocialSins : MonoBehaviour
{
	public Texture2D temptex;
	/// <summary>
	/// Assigned in Awake; the static CaptureScreenPause reaches the flash fade through it.
	/// </summary>
	public static SocialSins instance;

	public Text record;
	public Text newrecord;


	public SpriteRenderer chibi_chibi;
	public SpriteRenderer chibi_pet;
	public SpriteRenderer chibi_pet2;
	public Image chibi_rune;
	public Text chibi_desc;
	public Renderer chibi_background;
	public Transform chibi_web;
	public Transform chibi_record;
	public Image chibi_bar1;
	public Image chibi_bar2;

	public Color[] chibi_backgrounds;
	public Color[] chibi_bars1;
	public Color[] chibi_bars2;
	public Color[] chibi_tesels;
	public Renderer[] tesel_chibi;


	public SpriteRenderer pet_pet;
	public SpriteRenderer pet_petH;
	public SpriteRenderer pet_petHalloween;
	public Text pet_desc;
	public Image pet_circle;
	public Renderer pet_background;

	public Color[] pet_backgrounds;
	public Color[] pet_circles;
	public Color[] pet_tesels;
	public Color[] pet_tesels2;
	public Renderer[] tesel_pet;

	public Camera cam;

	public GameObject sh_stats;
	public GameObject sh_chibi;
	public GameObject sh_pet;

	private float meemoX1;
	private float meemoX2;

	bool giveRune = false;

	bool doRecord = false;
	bool doNewRecord = false;

	GameObject callback;

	/// <summary>
	/// Fallback when ServerConfigs has no "rateUrl" entry; it also ends every share text through
	/// queue.
	/// </summary>
	public const string rateUrl = "https://play.google.com/store/apps/details?id=com.fendalor.sweetsins";

	bool tryingRate = false;
	/// <summary>
	/// Suffix appended to every share text: a space, the rate link, a bar and a fixed label.
	/// </summary>
	static string queue
	{
		get {
			string s = " ";
			s += rateUrl;
			s += " | sweetsinsgame.example";
			return s;
		}
		set { ;}
	}
	/// <summary>
	/// Only OnApplicationFocus grants the rating, through the tryingRate field; CheckStart reads no
	/// saved rate flag and just clears the field.
	/// </summary>
	public void Rate()
	{
		SaveCentral.SetBool ("tryingRate", true);
		tryingRate = true;
		Application.OpenURL (ServerConfigs.GetString ("rateUrl", rateUrl));
	}
	/// <summary>
	/// Seconds left on the white flash after a capture; Update lowers it with unscaled time, so it
	/// fades even while Time.timeScale is 0. Alpha is fotofade / fotofadeMax, so 1 second left
	/// gives 0.5.
	/// </summary>
	public float fotofade = 0;
	const float fotofadeMax = 2;

	public Image fotofadetex;


	/// <summary>
	/// Capture requests raised by the public Pic methods; each coroutine clears its own flag before
	/// its first yield, so one request starts one capture.
	/// </summary>
	bool takeHiResShot = false;
	bool takeHiResStats = false;
	bool takeHiResPet = false;

	const int resWidth = 756;
	const int resHeight = 378;

	/// <summary>
	/// Stores the starting x of the two pet sprites so every pet shot offsets from these, and
	/// shifts never add up across shots.
	/// </summary>
	private void Awake()
	{
		instance = this;
		meemoX1 = pet_pet.transform.position.x;
		meemoX2 = pet_petH.transform.position.x;
	}

	/// <summary>
	/// Countdown in scaled seconds to a CheckStart call; -1 means idle. RecheckAfter sets 5, while
	/// a new share, focus return or CheckStart resets it to -1.
	/// </summary>
	float rtime = -1f;

	private void Update()
	{
		if (fotofade > 0) 
		{
			fotofade -= Time.unscaledDeltaTime;
			fotofadetex.color = new Color (1f, 1f, 1f, fotofade / fotofadeMax);
		}
		if (rtime > 0) 
		{
			rtime -= Time.deltaTime;
			if (rtime <= 0) 
			{
				CheckStart ();
			}
		}
	}

	/// <summary>
	/// Ignored while the previous flash is still fading; RecordPic, PetPic and StatsPic queue a
	/// shot regardless.
	/// </summary>
	public void HomePic(bool _rune, GameObject _callback)
	{
		if (fotofade <= 0) 
		{
			callback = _callback;
			giveRune = _rune;
			takeHiResShot = true;
			doRecord = false;
			doNewRecord = false;
		}
	}
	public void RecordPic(bool _rune, GameObject _callback, bool _newRecord)
	{
		callback = _callback;
		giveRune = _rune;
		takeHiResShot = true;
		doRecord = true;
		doNewRecord = _newRecord;
	}
	public void PetPic(bool _rune, int _pet, bool _newPet, GameObject _callback)
	{
		newPet = _newPet;
		sharePet = _pet;
		// Saved so GiveShare can still report which pet was shared after a restart.
		SaveCentral.SetInt ("lastSharePet", _pet);
		callback = _callback;
		giveRune = _rune;
		takeHiResPet = true;
	}
	/// <summary>
	/// Whether the reward was already claimed when the page was opened; a reward attempt is
	/// recorded only when this is false.
	/// </summary>
	bool preTwitter = true;
	bool preFacebook = true;
	public void PausePic()
	{
		if (fotofade <= 0) {
			StartCoroutine (CaptureScreenPause ());
		}
	}
	public void StatsPic(bool _rune, GameObject _callback)
	{
		callback = _callback;
		giveRune = _rune;
		takeHiResStats = true;
	}

	public void ShareText(string _text)
	{
		AndroidSocialGate.StartShareIntent (_text, _text, string.Empty);
	}
	public void TryTwitter()
	{
		preTwitter = Stats.doneTwitter;
		StartCoroutine (OpenTwitterPage ());
	}
	public void TryHappyHop()
	{
		// Only raises a flag; the next focus return calls GiveHH, with no connectivity check.
		tryingHH = true;
	}
	public void TryFacebook()
	{
		preFacebook = Stats.doneFacebook;
		StartCoroutine (OpenFacebookPage ());
	}
	void RecheckAfter()
	{
		rtime = 5f;
	}
	/// <summary>
	/// Each raised flag starts its coroutine here, after all Update calls of the frame.
	/// </summary>
	void LateUpdate() {
		if (takeHiResShot) {
			StartCoroutine (TakeBaseScreenShot (giveRune, doRecord, doNewRecord));
		}
		if (takeHiResPet) 
		{
			StartCoroutine (TakeBaseScreenPetShot (giveRune));
		}
		if (takeHiResStats) 
		{
			StartCoroutine (TakeScreenShotStats (giveRune));
		}
	}

	/// <summary>
	/// Clearing rtime first stops a pending recheck from granting during this share. With _giveRune
	/// the feather reward is marked pending and veil2 is shown. shareType 0 or 1 is saved so
	/// GiveShare can tell a home shot from a record shot later.
	/// </summary>
	IEnumerator TakeBaseScreenShot(bool _giveRune, bool _record = false, bool _newrecord = false)
	{
		rtime = -1;
		tryingShare = true;
		takeHiResShot = false;
		if (_giveRune)
		{
			SaveCentral.SetBool ("tryingSH", true);
			tryingSH = true;
			leftApp = false;

			StoreGeneral.instance.veil2.SetActive (true);
		}

		SaveCentral.SetBool ("tryingShare", true);
		SaveCentral.SetInt ("shareType", _record ? 1 : 0);
		sh_chibi.SetActive (true);
		sh_pet.SetActive (false);
		sh_stats.SetActive (false);
		if (_record)
		{
			newrecord.text = _newrecord ? Localization.GetText (360) : Localization.GetText (78);
			record.text = Results.points.ToString ();
		}

		// A record shot moves the web to the right and the rune, character and pets about 100
		// units left, making room for the score.
		chibi_web.localPosition = _record ? new Vector3 (289f, -113.7f, 0f) : new Vector3( -11.7f,-113.7f, 0f);
		chibi_rune.transform.localPosition = _record ? new Vector3 (-104.4f, 2.2f, 0f) : new Vector3( -0.7f, 2.2f, 0f);
		chibi_chibi.transform.localPosition = _record ? new Vector3( -103.2f, 0.1f, 0f) : new Vector3( 0f, 0.1f, 0f);
		chibi_pet.transform.localPosition = !_record ? new Vector3 (94.4f, -37f, 0f) : new Vector3 (-9.3f, -37f, 0f);
		chibi_pet2.transform.localPosition = !_record ? new Vector3 (-91.4f, -22f, 0f) : new Vector3 (-194.50f, -22f, 0f);
		chibi_desc.gameObject.SetActive (!_record);
		chibi_record.gameObject.SetActive (_record);
		// Character sprites are stored four per character and the first of each group is used,
		// e.g. character 2 uses index 8.
		chibi_chibi.sprite = Texturizer.instance.chibis [Home.character * 4];
		chibi_rune.sprite = Texturizer.instance.runes [Home.character];
		chibi_pet.gameObject.SetActive (PetStats.pet != -1);
		// Pets 19 and 20 form a pair: whichever is equipped, the other one is shown beside it.
		chibi_pet2.gameObject.SetActive (PetStats.pet != -1 && (PetStats.pet == 19 || PetStats.pet == 20));
		chibi_pet.sprite = PetStats.pet != -1 ? StoreGeneral.instance.pets [PetStats.pet] : null;
		chibi_pet2.sprite = (PetStats.pet == 19 || PetStats.pet == 20) ? StoreGeneral.instance.pets [PetStats.pet == 19 ? 20 : 19] : null;

		// One random palette index from 0 to 4 colours the background and both bars. rd2 picks one
		// of three tile renderers, the only one left active, tinted from the same palette entry.
		int rd = Random.Range (0, 5);
		chibi_background.material.SetColor ("_Color", chibi_backgrounds [rd]);
		chibi_bar1.color = chibi_bars1 [rd];
		chibi_bar2.color = chibi_bars2 [rd];
		int rd2 = Random.Range (0, 3);
		tesel_chibi [rd2].material.SetColor ("_Color", chibi_tesels [rd]);
		for (int i = 0; i < 3; ++i) 
		{
			tesel_chibi [i].gameObject.SetActive (i == rd2);
		}

		chibi_desc.text = Localization.GetText (1 + Home.character);
		if (PetStats.pet != -1) 
		{
			chibi_desc.text += " & " + PetStats.GetName (PetStats.pet).Replace ("Miimo ", string.Empty);
		}

		// The capture camera is on only while the share sheet is opened and is switched off again
		// in the same frame.
		cam.gameObject.SetActive (true);
		instance.fotofade = fotofadeMax;

		// Home shots fill template 202's {0} with the character's name, and record shots use text
		// 200 as is. Trailing line breaks are trimmed before queue is appended.
		string _ctmp = Localization.GetText (202);
		_ctmp = _ctmp.Replace ("{0}", Localization.GetText (1 + Home.character).TrimEnd ('\r', '\n'));
		if (_record)
		{
			_ctmp = Localization.GetText (200).TrimEnd ('\r', '\n');
		}

		string s = _ctmp.TrimEnd ('\r', '\n') + queue;
		Audio.instance.Play (Audio.Clips.Photo, 1f);
		ShareScreenShotUsingShareSheet2 (s);

		cam.gameObject.SetActive (false);
		yield return new WaitForSeconds (fotofadeMax);


		// Runs fotofadeMax seconds after the share; CheckStart follows five seconds later unless
		// focus returned or another share reset rtime first.
		RecheckAfter ();
	}
	float meefadeIn1 = 0f;
	float meefadeOut1 = 0f;

	float meefadeIn2 = 0f;
	float meefadeOut2 = 0f;
	bool newPet = false;
	int sharePet = -1;
	/// <summary>
	/// Same flow as TakeBaseScreenShot with shareType 2, showing the pet from PetPic's sharePet.
	/// </summary>
	IEnumerator TakeBaseScreenPetShot(bool _giveRune)
	{
		rtime = -1;
		tryingShare = true;
		takeHiResPet = false;
		if (_giveRune)
		{
			SaveCentral.SetBool ("tryingSH", true);
			tryingSH = true;
			leftApp = false;

			StoreGeneral.instance.veil2.SetActive (true);
		}

		SaveCentral.SetBool ("tryingShare", true);
		SaveCentral.SetInt ("shareType", 2);
		sh_chibi.SetActive (false);
		sh_stats.SetActive (false);
		sh_pet.SetActive (true);

		bool horiz = PetStats.IsHorizontal ((PetStats.PetEnum)sharePet);
		pet_pet.sprite = sharePet != -1 ? StoreGeneral.instance.pets [sharePet] : null;
		pet_petH.sprite = sharePet != -1 ? StoreGeneral.instance.pets [sharePet] : null;
		pet_petHalloween.sprite = sharePet != -1 ? StoreGeneral.instance.pets [sharePet] : null;
		bool halloween = PetStats.IsVeryVertical ((PetStats.PetEnum)sharePet);
		// Pets that IsVeryRightAligned marks are nudged 0.09 left of the x stored in Awake.
		pet_petHalloween.transform.position = new Vector3 (meemoX2 + (PetStats.IsVeryRightAligned((PetStats.PetEnum)sharePet)==true ? -0.09f : 0f), pet_petHalloween.transform.position.y, pet_petHalloween.transform.position.z);
		pet_pet.transform.position = new Vector3 (meemoX1 + (PetStats.IsVeryRightAligned((PetStats.PetEnum)sharePet)==true ? -0.09f : 0f), pet_pet.transform.position.y, pet_pet.transform.position.z);
		// Only one pet renderer shows: the very-vertical one first, else the horizontal one, else
		// the default one.
		pet_petHalloween.gameObject.SetActive (halloween);
		pet_pet.gameObject.SetActive (!horiz && !halloween);
		pet_petH.gameObject.SetActive (horiz && !halloween);
		int rd = Random.Range (0, 5);
		int rd2 = Random.Range (0, 3);
		pet_background.material.SetColor ("_Color", pet_backgrounds [rd]);
		pet_circle.color = pet_circles [rd];
		pet_circle.transform.GetChild (0).GetComponent<Image> ().color = pet_circles [rd];
		// The third tile layout takes its tint from pet_tesels2, the other two from pet_tesels.
		tesel_pet [rd2].material.SetColor ("_Color", rd2 == 2 ? pet_tesels2 [rd] : pet_tesels [rd]);
		for (int i = 0; i < 3; ++i) 
		{
			tesel_pet [i].gameObject.SetActive (i == rd2);
		}

		pet_desc.text = PetStats.GetName (sharePet);

		cam.gameObject.SetActive (true);
		instance.fotofade = fotofadeMax;

		// A new pet uses template 201 and an owned pet template 203; both put the pet name in {1}.
		string _ctmp = Localization.GetText (201);
		_ctmp = _ctmp.Replace ("{1}", PetStats.GetName (sharePet).TrimEnd ('\r', '\n'));
		if (!newPet) 
		{
			_ctmp = Localization.GetText (203).Replace ("{1}", PetStats.GetName (sharePet).TrimEnd ('\r', '\n'));
		}
		string s = _ctmp.TrimEnd ('\r', '\n') + queue;
		Audio.instance.Play(Audio.Clips.Photo, 1f);
		ShareScreenShotUsingShareSheet2(s);
		cam.gameObject.SetActive (false);
		yield return new WaitForSeconds (fotofadeMax);

		RecheckAfter ();
	}

	//share
	public static void ShareScreenShotUsingShareSheet2(string _text)
	{
		ShareSheet _shareSheet = new ShareSheet ();
		_shareSheet.Text = _text;
		_shareSheet.ExcludedShareOptions = new eShareOptions[0];
		_shareSheet.AttachScreenShot ();

		// Set popover location
		NPBinding.UI.SetPopoverPointAtLastTouchPosition ();

		// Show view
		NPBinding.Sharing.ShowView (_shareSheet, FinishedSharing);
	}
	public static void FinishedSharing(eShareResult _result)
	{
	}
	/// <summary>
	/// Writes every share text to the log: texts 199 and 200, template 202 for characters 0 to 6,
	/// then templates 201 and 203 for pets 0 to 18, each with queue.
	/// </summary>
	private void PasteAll() 
	{
		string allt = string.Empty;
		allt += Localization.GetText (199) + queue +"\n\n";
		allt += Localization.GetText (200) + queue +"\n\n";

		for (int i = 0; i < 7; ++i) 
		{
			string _ctmp = Localization.GetText (202);
			_ctmp = _ctmp.Replace ("{0}", Localization.GetText (1 + i).TrimEnd ('\r', '\n'));
			string s = _ctmp.TrimEnd ('\r', '\n') + queue;
			allt +=  s + "\n";
		}
		allt += "\n";
		for (int i = 0; i < 19; ++i) 
		{
			string _ctmp = Localization.GetText (201);
			_ctmp = _ctmp.Replace ("{1}", PetStats.GetName (i).TrimEnd ('\r', '\n'));
			string s = _ctmp.TrimEnd ('\r', '\n') + queue;
			allt +=  s + "\n";
		}
		allt += "\n";
		for (int i = 0; i < 19; ++i) 
		{
			string _ctmp = Localization.GetText (203);
			_ctmp = _ctmp.Replace ("{1}", PetStats.GetName (i).TrimEnd ('\r', '\n'));
			string s = _ctmp.TrimEnd ('\r', '\n') + queue;
			allt +=  s + "\n";
		}

		Debug.Log (allt);
	}

	/// <summary>
	/// Hides the pause UI and shows the logo only around the screenshot capture, then restores
	/// them once the frame has been captured.
	/// </summary>
	static IEnumerator CaptureScreenPause()
	{
		Debug.Log("CAPTURING SCREEN...");
		StoreGeneral.instance.pause_C.SetInterfaceVisible (false);
		StoreGeneral.instance.hud.logo.SetActive (true);
		string _ctmp = Localization.GetText (374);
		string s = _ctmp.TrimEnd ('\r', '\n') + queue;

		Audio.instance.Play(Audio.Clips.Photo, 1f);
		ShareScreenShotUsingShareSheet2(s);
		// Set through instance because this coroutine is static.
		instance.fotofade = fotofadeMax;
		yield return new WaitForEndOfFrame();
		StoreGeneral.instance.pause_C.SetInterfaceVisible (true);
		StoreGeneral.instance.hud.logo.SetActive (false);
	}

	public Transform ttr;
	/// <summary>
	/// Same flow as the other shots with shareType 3, filling the stats card under ttr with
	/// single-run values and lifetime totals.
	/// </summary>
	IEnumerator TakeScreenShotStats(bool _giveRune)
	{
		rtime = -1;
		tryingShare = true;
		takeHiResStats = false;
		if (_giveRune)
		{
			SaveCentral.SetBool ("tryingSH", true);
			tryingSH = true;
			leftApp = false;

			StoreGeneral.instance.veil2.SetActive (true);
		}

		SaveCentral.SetBool ("tryingShare", true);
		SaveCentral.SetInt ("shareType", 3);
		sh_chibi.SetActive (false);
		sh_stats.SetActive (true);
		sh_pet.SetActive (false);
		
		ttr.Find("single/vl1").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.Points, MissionManagement.Specific.None).ToString();
		ttr.Find("single/vl2").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.Points, MissionManagement.Specific.NoSavemes).ToString();
		// The distance is floored, e.g. 1234.7 shows as "1234m"; vl5 below rounds the average to
		// whole metres instead.
		ttr.Find("single/vl3").GetComponent<Text>().text = Mathf.FloorToInt((float)Achievements.GetValue(MissionManagement.Values.Metros, MissionManagement.Specific.None)).ToString()+"m";
		ttr.Find("single/vl4").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.OpenPortal, MissionManagement.Specific.None).ToString();
		ttr.Find("single/vl5").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.Souls, MissionManagement.Specific.None).ToString();
		
		ttr.Find("lifetime/vl1").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.LifetimeGames, MissionManagement.Specific.None).ToString();
		ttr.Find("lifetime/vl2").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.LifetimeMetros, MissionManagement.Specific.None).ToString();
		ttr.Find("lifetime/vl3").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.LifetimeSouls, MissionManagement.Specific.None).ToString();
		ttr.Find("lifetime/vl4").GetComponent<Text>().text = Achievements.GetValue(MissionManagement.Values.LifetimeFeathers, MissionManagement.Specific.None).ToString();
		ttr.Find("lifetime/vl5").GetComponent<Text>().text = Stats.averageMetros.ToString("0")+"m";
		
		cam.gameObject.SetActive (true);
		instance.fotofade = fotofadeMax;

		string _ctmp = Localization.GetText (139);
		string s = _ctmp.TrimEnd ('\r', '\n') + queue;

		Audio.instance.Play(Audio.Clips.Photo, 1f);
		ShareScreenShotUsingShareSheet2(s);
		cam.gameObject.SetActive (false);
		yield return new WaitForSeconds (fotofadeMax);

		RecheckAfter ();
	}

	/// <summary>
	/// Defaults used when ServerConfigs lacks the matching key: the native app link is tried first,
	/// then the web page.
	/// </summary>
	public const string fbNative = "fb://page/100000000000001";
	public const string fbWeb = "https://www.facebook.com/100000000000001/";
	public const string twNative = "twitter:///user?screen_name=FendaLor";
	public const string twWeb = "https://www.twitter.com/FendaLor/";

	/// <summary>
	/// In-memory copies of the saved trying flags. leftApp turns true when focus is lost, which
	/// tells the page coroutines that the native link opened another app.
	/// </summary>
	bool tryingFB = false;
	bool tryingHH = false;
	bool tryingSH = false;
	bool tryingTW = false;
	bool tryingShare = false;
	bool leftApp = false;
	/// <summary>
	/// Waits one frame if a page attempt is already pending. It records a reward attempt only if
	/// the reward was not claimed, then opens the native link. If focus has not left after two
	/// seconds, the web link opens instead.
	/// </summary>
	IEnumerator OpenFacebookPage()
	{
		if (tryingFB || tryingTW) 
		{
			yield return null;
		}
		if (!preFacebook) {
			SaveCentral.SetBool ("tryingFB", true);
			tryingFB = true;
		}
		leftApp = false;
		Application.OpenURL (ServerConfigs.GetString ("fbNative", fbNative));
		yield return new WaitForSeconds (2f);
		if (!leftApp) 
		{
			Application.OpenURL (ServerConfigs.GetString("fbWeb", fbWeb));
		}
		leftApp = false;
	}
	/// <summary>
	/// Same as OpenFacebookPage but for Twitter, with a one-second wait before the web fallback.
	/// </summary>
	IEnumerator OpenTwitterPage()
	{
		if (tryingFB || tryingTW) 
		{
			yield return null;
		}
		if (!preTwitter) 
		{
			SaveCentral.SetBool ("tryingTW", true);
			tryingTW = true;
		} 
		leftApp = false;
		Application.OpenURL (ServerConfigs.GetString ("twNative", twNative));
		yield return new WaitForSeconds (1f);
		if (!leftApp)
		{
			Application.OpenURL (ServerConfigs.GetString ("twWeb", twWeb));
		}
		leftApp = false;
	}

	public void NormalWeb()
	{
		Application.OpenURL (ServerConfigs.GetString ("platonicWeb", "http://www.fendalor.com"));
	}
	public void NormalTwitter()
	{
		StartCoroutine (OpenTwitterPageNormal ());
	}
	public void NormalFacebook()
	{
		StartCoroutine (OpenFacebookPageNormal ());
	}
	/// <summary>
	/// Opens the page like OpenFacebookPage but records no reward attempt; it clears rtime so no
	/// recheck fires meanwhile.
	/// </summary>
	IEnumerator OpenFacebookPageNormal()
	{
		rtime = -1;
		leftApp = false;
		Application.OpenURL (ServerConfigs.GetString ("fbNative", fbNative));
		yield return new WaitForSeconds (1f);
		if (!leftApp) 
		{
			Application.OpenURL (ServerConfigs.GetString ("fbWeb", fbWeb));
		}
		leftApp = false;
	}
	IEnumerator OpenTwitterPageNormal()
	{
		rtime = -1;
		leftApp = false;
		Application.OpenURL (ServerConfigs.GetString ("twNative", twNative));
		yield return new WaitForSeconds (1f);
		if (!leftApp) 
		{
			Application.OpenURL (ServerConfigs.GetString ("twWeb", twWeb));
		}
		leftApp = false;
	}

	private void OnApplicationPause(bool status)
	{
	}
	/// <summary>
	/// Losing focus only sets leftApp. On return, each pending reward is granted if a connection
	/// exists; GiveHH runs even offline. All fields and rtime are then cleared, but offline the
	/// saved flags stay set, so a later CheckStart still grants FB, TW, share and feather rewards.
	/// </summary>
	private void OnApplicationFocus(bool status)
	{
		if (!status)
		{
			leftApp = true;
		} 
		else 
		{
			bool _check = Application.internetReachability != NetworkReachability.NotReachable;
			if (tryingFB && !preFacebook && _check) 
			{
				GiveFB ();
			}
			if (tryingTW && !preTwitter && _check) 
			{
				GiveTW ();
			}
			if (tryingShare && _check) 
			{
				GiveShare ();
			}
			if (tryingRate && _check) 
			{
				GiveRate ();
			}
			if (tryingSH && _check) 
			{
				GiveSH ();
			}
			if (tryingHH) 
			{
				GiveHH ();
			}
			tryingRate = false;
			tryingFB = false;
			tryingTW = false;
			tryingSH = false;
			tryingHH = false;
			tryingShare = false;
			rtime = -1f;
		}
	}

	/// <summary>
	/// Clears the saved flag, marks the game as rated and logs the event.
	/// </summary>
	void GiveRate()
	{
		SaveCentral.SetBool ("tryingRate", false);
		Stats.alreadyRated = true;
		AnalyticsSS.Event ("Social:endrate");
	}

	/// <summary>
	/// Marks the page reward as claimed, clears its saved flag, shows the reward panel, grants an
	/// egg through PurchaseEgg and refreshes the pets label if that screen is open.
	/// </summary>
	void GiveFB()
	{
		Stats.GiveFacebook ();
		SaveCentral.SetBool ("tryingFB", false);
		StoreGeneral.instance.shareReward_C.Show (false);
		PetStats.PurchaseEgg (35);
		if (StoreGeneral.instance.m_meemos != null && StoreGeneral.instance.meemos_C.isActiveAndEnabled)
		{
			StoreGeneral.instance.meemos_C.UpdateLabel (true);
		}
		AnalyticsSS.Event ("Social:endfacebook");
	}
	void GiveTW()
	{
		Stats.GiveTwitter ();
		SaveCentral.SetBool ("tryingTW", false);
		StoreGeneral.instance.shareReward_C.Show (false);
		PetStats.PurchaseEgg (36);
		if (StoreGeneral.instance.m_meemos != null && StoreGeneral.instance.meemos_C.isActiveAndEnabled)
		{
			StoreGeneral.instance.meemos_C.UpdateLabel (true);
		}
		AnalyticsSS.Event ("Social:endtwitter");
	}
	void GiveHH()
	{
		CloudSave.Check (true);
	}
	/// <summary>
	/// One feather per completed rune share; the panel is shown with true, unlike the page rewards.
	/// </summary>
	void GiveSH()
	{
		Stats.AddFeathers (1);
		SaveCentral.SetBool ("tryingSH", false);
		StoreGeneral.instance.shareReward_C.Show (true);
		giveRune = false;
		AnalyticsSS.Event ("Social:endsharerune");
	}
	/// <summary>
	/// The callback gets DoneShare only if it is still active. The saved shareType chooses the
	/// analytics label and value; record shares read Results.points now, not at capture. Unknown
	/// types fall back to "chibi" with 0.
	/// </summary>
	void GiveShare()
	{
		SaveCentral.SetBool ("tryingShare", false);
		if (callback != null && callback.activeSelf) 
		{
			callback.SendMessage ("DoneShare");
		}
		string _type = "chibi";
		int _par = 0;
		switch (SaveCentral.GetInt ("shareType")) 
		{
		case 0:
			_type = "chibi";
			_par = Home.character;
			break;
		case 1:
			_type = "record";
			_par = Results.points;
			break;
		case 2:
			_type = "pet";
			_par =SaveCentral.GetInt ("lastSharePet");
			break;
		case 3:
			_type = "stats";
			_par =0;
			break;
		default:
			break;
		}

		AnalyticsSS.DoEvent ("firstshare", _par);
		AnalyticsSS.DoEvent ("firstshare_" + _type, _par);
		AnalyticsSS.Share (_type, _par);
		MissionManagement.extraShares++;
	}



	/// <summary>
	/// Grants every reward whose saved flag is still set, so attempts left pending when the app
	/// closed are paid on a later call; DailyReward calls it after Check or Collect. Unlike focus
	/// return it checks no connection. It then clears the fields and rtime and runs
	/// Achievements.CheckDay.
	/// </summary>
	public void CheckStart()
	{
		if (SaveCentral.GetBool ("tryingFB")) {
			GiveFB ();
		}
		if (SaveCentral.GetBool ("tryingTW")) 
		{
			GiveTW ();
		}
		if (SaveCentral.GetBool ("tryingShare")) {
			GiveShare ();
		}
		if (SaveCentral.GetBool ("tryingSH"))
		{
			GiveSH ();
		}

		tryingRate = false;
		tryingFB = false;
		tryingTW = false;
		tryingSH = false;
		tryingShare = false;
		rtime = -1f;

		Achievements.CheckDay ();
	}
}
