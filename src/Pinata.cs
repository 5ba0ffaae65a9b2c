using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pinata of the pinata screen, on the child "pinata" of the prefab ifc/pinataCam. Taps hit it;
/// once broken it costs one pinata and drops its prizes (stars, a rune, maybe a pet egg) as
/// PinataItems that fall and are credited when they touch a trigger, or all at once by the collect
/// button. Then the player opens the next one or leaves.
/// </summary>
public class Pinata : MonoBehaviour
{
	public static Pinata instance;

	/// <summary>
	/// Set by PinataSection on every Show; the next Update starts the visit.
	/// </summary>
	public static bool entry;

	/// <summary>
	/// No pinata broken yet in this visit; PinataSection offers the video only then.
	/// </summary>
	public static bool firstpinata = true;

	/// <summary>
	/// A rewarded video was seen here: the next pinata is a magic one.
	/// </summary>
	public static bool seenVideo;

	/// <summary>
	/// The pets screen was opened from a pinata visit that came from the launch (except mode);
	/// PetSection.Back then returns to home and the pinatas.
	/// </summary>
	public static bool dailyHome;

	/// <summary>
	/// The PinataSection's object, holding the buttons and labels.
	/// </summary>
	public GameObject ifc;

	// Item templates (inactive objects in the prefab).
	public PinataItem star;
	public PinataItem rune;
	public PinataItem egg;

	// One pinata: taps to break it, star pieces and the value of each, the chance of a rune piece
	// and of a pet egg (while a pinata pet is still missing), and how the pieces are laid out when
	// they drop: in rows of pieceColumns, pieceSpacing apart, so that no two pieces touch. A magic
	// pinata drops twice the stars, always a rune and has twice the egg chance.
	const int hitsToBreak = 3;
	const int starPieces = 10;
	const int starValue = 50;
	const float runeChance = 0.5f;
	const int runeValue = 1;
	const float eggChance = 0.2f;
	const int pieceColumns = 5;
	const float pieceSpacing = 0.7f;

	enum State { Whole, Broken, Done }
	State state = State.Whole;
	int hits = 0;
	int wonSouls = 0;
	int wonFeathers = 0;
	// The pet in this pinata's egg, -1 for none.
	int newPet = -1;
	// The tap that brings the pinata back (closing a popup over it) is not a hit.
	bool skipTap = false;
	Transform body;

	void Awake()
	{
		instance = this;
		body = transform.Find("body");
	}

	void OnEnable()
	{
		skipTap = true;
	}

	void OnDisable()
	{
		// Popups only hide the pinata; the visit is over when the section itself is gone.
		if (ifc != null && !ifc.activeSelf)
		{
			firstpinata = true;
		}
	}

	void Update()
	{
		if (entry)
		{
			entry = false;
			if (state == State.Done)
			{
				NewPinata();
			}
			Refresh();
		}

		if (skipTap)
		{
			skipTap = false;
			return;
		}

		if (state == State.Whole && Input.GetButtonDown("Fire1"))
		{
			Hit();
		}
	}

	void Hit()
	{
		if (Stats.pinatas <= 0)
		{
			return;
		}
		hits++;
		Audio.instance.Play(Audio.Clips.PinataHit);
		body.localRotation = Quaternion.Euler(0f, 0f, hits % 2 == 0 ? 10f : -10f);
		if (hits >= hitsToBreak)
		{
			Break();
		}
	}

	void Break()
	{
		state = State.Broken;
		Stats.AddPinata(-1, true);
		Achievements.StackInst(1, MissionManagement.Values.OpenPinatas, false);
		Audio.instance.Play(Audio.Clips.Pinata);
		body.gameObject.SetActive(false);

		bool magic = seenVideo;
		seenVideo = false;
		firstpinata = false;

		// The pieces: stars, then the rune and the egg if they come out.
		List<PinataItem> drop = new List<PinataItem>();
		List<int> values = new List<int>();
		for (int i = 0; i < (magic ? starPieces * 2 : starPieces); i++)
		{
			drop.Add(star);
			values.Add(starValue);
		}
		if (magic || Random.value < runeChance)
		{
			drop.Add(rune);
			values.Add(runeValue);
		}
		List<int> missing = new List<int>();
		foreach (int p in PetStats.GetPinataPets())
		{
			if (!PetStats.PetAvailable(p))
			{
				missing.Add(p);
			}
		}
		if (missing.Count > 0 && Random.value < (magic ? eggChance * 2f : eggChance))
		{
			newPet = missing[Random.Range(0, missing.Count)];
			drop.Add(egg);
			values.Add(1);
		}

		if (PinataItem.items == null)
		{
			PinataItem.items = new List<PinataItem>(200);
		}
		PinataItem.activeItems = drop.Count;
		for (int i = 0; i < drop.Count; i++)
		{
			Vector3 pos = transform.position + new Vector3((i % pieceColumns - (pieceColumns - 1) * 0.5f) * pieceSpacing, (i / pieceColumns) * pieceSpacing, 0f);
			GameObject o = Instantiate(drop[i].gameObject, pos, Quaternion.identity);
			o.transform.SetParent(transform.parent);
			o.SetActive(true);
			PinataItem item = o.GetComponent<PinataItem>();
			item.value = values[i];
			item.OnCreatet();
			item.OnEnablet();
		}
		Refresh();
	}

	/// <summary>
	/// A falling piece touched a trigger: credit it once.
	/// </summary>
	public void Pick(PinataItem _item)
	{
		if (!_item.gameObject.activeSelf)
		{
			return;
		}

		if (_item.egg)
		{
			// As LevelRewardStats does: the pets screen centres the pet, shining if it is new.
			bool isNew = !PetStats.PetAvailable(newPet);
			PetStats.announcePet = newPet;
			PetStats.OpenEgg(newPet);
			PetStats.announcePetNew = isNew;
			Audio.instance.Play(Audio.Clips.Prize);
		}
		else if (_item.feather)
		{
			Stats.AddFeathers(_item.value);
			wonFeathers += _item.value;
			Audio.instance.Play(Audio.Clips.Rune);
		}
		else
		{
			Stats.AddSouls(_item.value);
			wonSouls += _item.value;
			Audio.instance.Play(Audio.Clips.Soul);
		}

		_item.OnDisablet();
		_item.gameObject.SetActive(false);
		PinataItem.activeItems--;
		if (PinataItem.activeItems <= 0 && state == State.Broken)
		{
			state = State.Done;
		}
		Refresh();
	}

	/// <summary>
	/// Credits every piece still falling.
	/// </summary>
	public void CollectButton()
	{
		Audio.instance.Play(Audio.Clips.Button);
		CollectAll();
	}

	/// <summary>
	/// After a broken pinata: the next one, if any is left. Otherwise, or before breaking one, the
	/// player leaves: to home in except mode (the launch), else on to the rate prompt.
	/// </summary>
	public void Continue()
	{
		Audio.instance.Play(Audio.Clips.Button);
		CollectAll();
		if (state == State.Done && Stats.pinatas > 0)
		{
			NewPinata();
			Refresh();
			return;
		}

		firstpinata = true;
		PinataSection section = StoreGeneral.instance.pinata_C;
		section.Hide();
		StoreGeneral.instance.general.ButtonsVisible(true);
		if (section.except)
		{
			section.except = false;
			StoreGeneral.instance.home.Show();
			DailyReward.Check();
		}
		else
		{
			RateMePopup.Check();
		}
	}

	/// <summary>
	/// Shows the pet just won in the pets screen.
	/// </summary>
	public void GoPetSection()
	{
		Audio.instance.Play(Audio.Clips.Button);
		CollectAll();
		PinataSection section = StoreGeneral.instance.pinata_C;
		if (section.except)
		{
			dailyHome = true;
		}
		firstpinata = true;
		section.Hide();
		StoreGeneral.instance.meemos_C.Show();
	}

	public void Share()
	{
		if (newPet == -1)
		{
			return;
		}
		SocialSins.instance.PetPic(false, newPet, true, null);
	}

	void CollectAll()
	{
		if (state != State.Broken)
		{
			return;
		}
		foreach (PinataItem item in new List<PinataItem>(PinataItem.items))
		{
			if (item != null && item.gameObject.activeSelf)
			{
				Pick(item);
			}
		}
	}

	void NewPinata()
	{
		// The pieces of the last pinata are all picked by now.
		foreach (PinataItem item in PinataItem.items)
		{
			if (item != null)
			{
				Destroy(item.gameObject);
			}
		}
		PinataItem.items.Clear();
		PinataItem.activeItems = 0;

		state = State.Whole;
		hits = 0;
		wonSouls = 0;
		wonFeathers = 0;
		newPet = -1;
		body.gameObject.SetActive(true);
		body.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// The buttons and labels of the pinata screen for the current state.
	/// </summary>
	void Refresh()
	{
		if (ifc == null)
		{
			return;
		}
		Transform t = ifc.transform;
		t.Find("collect_button").gameObject.SetActive(state == State.Broken);
		t.Find("continue_button").gameObject.SetActive(state != State.Broken);
		t.Find("share_button").gameObject.SetActive(state == State.Done && newPet != -1);
		t.Find("pet_button").gameObject.SetActive(state == State.Done && newPet != -1);
		t.Find("left").GetComponent<UnityEngine.UI.Text>().text = Stats.pinatas.ToString();
		t.Find("stars").GetComponent<UnityEngine.UI.Text>().text = wonSouls.ToString();
		t.Find("runes").GetComponent<UnityEngine.UI.Text>().text = wonFeathers.ToString();
	}
}
