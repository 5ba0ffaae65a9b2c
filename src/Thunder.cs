/*
 * Timed thunder power-up. Activate starts or extends a countdown, and while it runs each Update
 * chains lightning through every enemy in a height band. When the countdown expires, Deactivate
 * fires a last wave at enemies and bricks, grants peace time and ends the power-up effect. DoPet
 * strikes a single target from a pet, and Choose and DoPetThunder pick the textures for the two
 * bolt materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class Thunder : MonoBehaviour 
{
	public static Thunder instance;

	public GameObject thunder;
	public Material mat;
	public Material matPet;
	float time = 0f;
	const float limit = 2f;
	public bool activated = false;
	List<int> auxSelPets;
	float timeTaunt;
	const float minTaunt = 0.1f;
	const float maxTaunt = 1f;

	public void Awake()
	{
		instance = this;
	}

	public void Choose()
	{
		// The thunder texture follows the current Control.ColorIndex.
		mat.SetTexture("_MainTex", Texturizer.instance.thunders[Control.ColorIndex]);
	}

	/// <summary>
	/// Picks a random pet with the KillEnemies skill and sets the pet bolt texture from it. Returns
	/// its index in Pet.pets, or -1 when no pet has the skill.
	/// </summary>
	int DoPetThunder()
	{
		// The list is kept between calls and cleared rather than rebuilt.
		if (auxSelPets == null)
		{
			auxSelPets = new List<int>(3);
		}
		else
		{
			auxSelPets.Clear();
		}

		for (int i = 0; i < Pet.pets.Count; i++)
		{
			if (PetStats.HasSkill(Pet.pets[i].pIndex, PetStats.PetSkills.KillEnemies))
			{
				auxSelPets.Add(i);
			}
		}

		int sel = auxSelPets.Count > 0 ? auxSelPets[Random.Range(0, auxSelPets.Count)] : -1;

		if (sel >= 0)
		{
			matPet.SetTexture("_MainTex", Texturizer.instance.thunders[PetToThunder(Pet.pets[sel].pIndex)]);
			
		}

		return sel;
	}

	static int PetToThunder(int _pet)
	{
		// Listed pet indexes map to a thunder texture index, and any other pet gets 1.
		int selectedThunder = 1;

		switch (_pet)
		{
		case 12:
			selectedThunder = 1;
			break;
			
		case 40:
			selectedThunder = 2;
			break;
			
		case 27:
			selectedThunder = 2;
			break;
			
		case 38:
			selectedThunder = 8;
			break;
			
		case 41:
			selectedThunder = 3;
			break;
		}

		return selectedThunder;
	}

	public void Activate()
	{
		// The length is the skill value plus the pet extra.
		Activate(Skills.GetThunderLength() + PetStats.GetThunderExtra(-2));
	}

	public void Activate(float _time)
	{
		// Only ever extends the countdown. With 5 s left, Activate(3) keeps 5 s, while Activate(8)
		// sets 8 s and rerolls timeTaunt.
		if (time < _time)
		{
			time = _time;
			timeTaunt = Random.Range(minTaunt, maxTaunt);
		}

		activated = true;
	}

	public void Deactivate()
	{
		// The wave and peace time happen only when a running power-up ends with the player alive.
		// Max keeps any longer peace time already set.
		if(activated && !Control.dead)
		{
			//death summon wave
			DoSummonWave(Control.instance.player.transform.position);

			//peacetime
			Control.instance.peaceTime = Mathf.Max(3f, Control.instance.peaceTime);

			Control.instance.DoPowerupFX_end();
		}

		time = 0f;
		activated = false;
	}

	ParticleSystem baseElec;
	ParticleSystem sparkles;

	void Update()
	{
		// The child systems are looked up by name on the first frame.
		if (baseElec == null)
		{
			baseElec = transform.Find("CFX_ElectricGround").GetComponent<ParticleSystem>();
			sparkles = transform.Find("Sparkles").GetComponent<ParticleSystem>();
		}

		if (!activated)
		{
			// Zero emission stops new particles while live ones run out their lifetime.
			baseElec.emissionRate = 0f;
			sparkles.emissionRate = 0f;

			return;
		}

		time -= Time.deltaTime;

		if(time < 0f)
		{
			Deactivate();
		}

		DoWave();

		// Ground electricity is turned up only when Options.smooth is off.
		if (!Options.smooth)
		{
			baseElec.emissionRate = 200f;
			sparkles.emissionRate = 200f;
		}
	}

	void DoWave()
	{
		// Enemies are gathered from the pool first, then struck in list order.
		Vector3 origin = transform.position;

		List<GameObject> enemies = new List<GameObject>();

		for (int i = 0; i < EntityPool.activeEntities.Count; i++)
		{
			Entity entity = EntityPool.activeEntities[i];
			if (entity.active && entity.tag == "Enemy")
			{
				enemies.Add(entity.gameObject);
			}
		}

		origin = transform.position;

		foreach (GameObject enemy in enemies)
		{
			// Only enemies between heights -5 and 2 are hit. Each bolt runs from the previously
			// hit enemy, starting at this object, so the bolts form a chain. Size is distance over
			// 4, so an enemy 8 units away gets size 2.
			if (enemy.activeSelf && enemy.transform.position.y < 2f && enemy.transform.position.y > -5f)
			{
				Audio.instance.Play(Audio.Clips.Thunder, 1f, 0f);
				RayoFX.instance.MakeThunder(enemy.transform.position, Quaternion.LookRotation(enemy.transform.position - origin), Vector3.Distance(enemy.transform.position, origin) / 4f);
				origin = enemy.transform.position;
				// Runs on every active frame, so struck enemies get this message repeatedly while
				// the power-up lasts.
				enemy.SendMessage("ThunderStruck", true);
			}
		}
	}

	public void DoPet(GameObject _target, GameObject _origin = null)
	{
		// Pet.pets must not be empty. The first pet is the origin when no pet has KillEnemies.
		Vector3 origin = Pet.pets[0].transform.position;

		if (_origin == null)
		{
			int explosionIndex = DoPetThunder();
			if (explosionIndex >= 0) origin = Pet.pets[explosionIndex].transform.position;
		}
		else
		{
			origin = _origin.transform.position;
		}

		float dist = Vector3.Distance(_target.transform.position, origin);

		Audio.instance.Play(Audio.Clips.Thunder, 1f, 0f);
		// The bolt sits on the target, turned to face along the line from the origin, with a start
		// size of a quarter of the distance.
		Entity e = EntityPool.Spawn("rayo_pet", _target.transform.position, Quaternion.LookRotation(_target.transform.position - origin));
		ParticleSystem.MainModule main = e.GetComponent<ParticleSystem>().main;
		main.startSize = Vector3.Distance(_target.transform.position, origin)/4f;
	}

	public void DoSummonWave(Vector3 _origin)
	{
		List<GameObject> targets = new List<GameObject>();
		const float MIN_DIST = 4f;

		for (int i = 0; i < EntityPool.activeEntities.Count; i++)
		{
			Entity entity = EntityPool.activeEntities[i];
			if (entity.active)
			{
				if(entity.tag == "Enemy" || entity.tag == "Brick")
				{
					targets.Add(entity.gameObject);
				}
			}
		}

		Audio.instance.Play(Audio.Clips.Thunder, 1f, 0f);

		// One sound plays for the whole wave, and each enemy or brick above -5 gets a bolt from
		// _origin.
		foreach (GameObject g in targets)
		{
			if (g.transform.position.y > -5f)
			{
				RayoFX.instance.MakeThunder(g.transform.position, Quaternion.LookRotation(g.transform.position - _origin), Vector3.Distance(g.transform.position, _origin) / 4f);
				g.SendMessage("ThunderStruck", true);
			}
		}

		// Three extra bolts end 7 units from the world origin at angles π/4, π/2 and 3π/4, about
		// (4.95, 4.95), (0, 7) and (-4.95, 4.95), each aimed from _origin.
		for (int i = 0; i < 3; i++)
		{
			float ang = 2f * (i + 1) * Mathf.PI / 8f;
			Vector3 dir = new Vector3(Mathf.Cos(ang), Mathf.Sin(ang), 0f);
			Vector3 pos = dir * 7;

			RayoFX.instance.MakeThunder(pos, Quaternion.LookRotation(pos - _origin), Vector3.Distance(pos, _origin) / 4f);
		}
	}
}
