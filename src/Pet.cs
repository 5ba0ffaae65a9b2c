/*
 * Follower pets that hover beside the player. Each new pet registers in a shared static list
 * capped at three and takes the next slot from an alternating counter. It picks a pet index not
 * already taken, and Update then eases it toward its slot. Restart destroys every listed pet and
 * resets the list and counter, and DoBall lets the first listed pet fire a ball at a target.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pet : MonoBehaviour
{
	static List<Pet> m_pets = null;
	/// <summary>
	/// Created lazily, so reading it never yields null.
	/// </summary>
	public static List<Pet> pets
	{
		get
		{
			if (m_pets == null)
			{
				m_pets = new List<Pet>();
			}

			return m_pets;
		}
		set
		{
			m_pets = value;
		}
	}

	public static void Restart()
	{
		if (pets != null)
		{
			for (int i = pets.Count - 1; i >= 0; i--)
			{
				if (pets[i] != null) Destroy(pets[i].gameObject);
			}
			
			pets = null;
		}

		sindex = 0;
	}

	public static void Portal()
	{
	}

	float range = .5f;
	float speed = 60f;
	float force = 0f;

	int index = 0;
	
	float offset = 0f;
	float offsetY = 0f;

	static int sindex = 0;

	public int pIndex;
	public int prefered = -1;

	public Rect GetRect()
	{
		// Uses 70 percent of the absolute scale, because the sign of scale x flips to mirror the
		// sprite, and centres the box on the pet.
		return new Rect(0f, 0f, 0.7f * Mathf.Abs(transform.localScale.x), 0.7f * Mathf.Abs(transform.localScale.y))
		{
			center = new Vector2(transform.position.x, transform.position.y)
		};
	}

	void Start()
	{
		if (pets == null)
		{
			pets = new List<Pet>();
			sindex = 0;
		}

		for (int i = pets.Count - 1; i >= 0; i--)
		{
			if (pets[i] == null || pets[i].gameObject == null) pets.RemoveAt(i);
		}

		// A fourth pet removes itself before it registers.
		if (pets.Count >= 3)
		{
			Destroy(this.gameObject);
			return;
		}

		// Slots go 0, 1, -1 for the first, second and third pet: an even count negates the
		// counter, and an odd count negates it and adds one.
		if (pets.Count % 2 == 0)
		{
			sindex *= -1;
		}
		else
		{
			sindex = (sindex * -1) + 1;
		}

		index = sindex;

		// Only side pets get a random bob phase, drift and speed.
		if (index != 0)
		{
			offset = Random.Range(0f, Mathf.PI);
			offsetY = Random.Range(0f, 1f);
			speed += Random.Range(-40f, 40f);
		}

		int pindex = PetStats.pet;

		List<int> possible = GetPossiblePets();

		// A side pet with no free pet index left is discarded, while the first pet falls back to
		// PetStats.pet.
		if (index != 0 && possible.Count == 0)
		{
			Destroy(this.gameObject);
			return;
		}
		else if (possible.Count > 0)
		{
			pindex = possible[Random.Range(0, possible.Count)];
		}

		// The first pet shows the chosen pet unless none is chosen (-1). Side pets use the random
		// free index or, when it is set, prefered.
		int focus = (index == 0)? PetStats.pet : pindex;

		if (PetStats.pet == -1) focus = pindex;

		if (index != 0 && prefered != -1) focus = prefered;

		pIndex = focus;

		GetComponent<SpriteRenderer>().sprite = StoreGeneral.instance.pets[focus];

		pets.Add(this);

		PetStats.AddIngamePet(pIndex);

		if (PetStats.HasSkill(pIndex, PetStats.PetSkills.Shield) || PetStats.HasSkill(pIndex, PetStats.PetSkills.Dsimphony))
		{
			Control.instance.ConsiderPShield();
		}

		// Shifts by the slot offset Update uses, counted after this pet is added.
		transform.position += Vector3.right * (index + (((pets.Count % 2 == 0)? -0.5f : 0f)));

		MissionManagement.MEvent(Session.Events.PickPet, pIndex);
	}

	public static List<int> GetPossiblePets()
	{
		List<int> plist = new List<int>();
		int[] realP = PetStats.GetAvailablePets();
		
		for (int i = 0; i < realP.Length; i++)
		{
			bool add = true;
			// Keeps the available pets that no listed pet already holds, so no two pets share an
			// index.
			foreach (Pet p in pets)
			{
				if (p.pIndex == realP[i])
				{
					add = false;
				}
			}

			if (add) plist.Add(realP[i]);
		}

		return plist;
	}

	void Update()
	{
		// With two pets the offset is -0.5, so their slots straddle the player at -0.5 and 0.5.
		// With three, the slots are -1, 0 and 1.
		float xOffset = (pets.Count % 2 == 0)? -0.5f : 0f;

		// Mirrors the sprite so it faces the way force pushes it.
		if ((transform.localScale.x < 0f && force > 0f) || (transform.localScale.x > 0f && force < 0f))
		{
			float scale = transform.localScale.y;
			transform.localScale = new Vector3((force > 0f)? scale : -1f * scale, scale, scale);
		}

		float target = transform.position.y;

		if (Control.instance.player != null)
		{
			// Eases toward 1.05 below the player's height at twice the frame time.
			target = Control.instance.player.transform.position.y - 1.05f;
		}

		Vector3 standar = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, target, Time.deltaTime * 2f), transform.position.z);

		// Force acts as a horizontal speed. Vertically the pet drifts by offsetY plus a sine of
		// amplitude 0.25, phased by offset so the pets bob apart.
		Vector3 nPos =  standar + new Vector3(force, offsetY + Mathf.Sin(offset + (Time.realtimeSinceStartup * 2f)) * 0.25f, 0f) * Time.deltaTime;
		transform.position = nPos;

		if (Control.instance.player != null)
		{
			// Beyond 0.5 units from its slot a pet gets a push proportional to the gap. Inside
			// that range force only decays.
			if (Mathf.Abs((Control.instance.player.transform.position.x + index + xOffset) - transform.position.x) > range)
			{
				force = ((Control.instance.player.transform.position.x + index + xOffset) - transform.position.x) * speed * Time.deltaTime;
			}
		}

		force = Mathf.Lerp(force, 0f, Time.deltaTime * 2f);
	}

	public static void DoBall(PetStats.PetSkills _skill, string _mes, Entity _target)
	{
		// Only the first pet in the list spawns a ball, because the loop breaks after one pass.
		// With no pets nothing spawns.
		for (int i = 0; i < pets.Count; i++)
		{
			Entity entity = EntityPool.Spawn("petBall", pets[i].transform.position);
			PetBall ball = (entity as PetBall);
			ball.target = _target;
			ball.skill = _skill;
			ball.mes = _mes;
			break;
		}
	}
}
