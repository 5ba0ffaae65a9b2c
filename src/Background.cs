/*
 * Builds and scrolls the backdrop sprite behind play and spawns scenery around it. DoStart records
 * the world heights of the camera's top and bottom edges, picks a random theme index and calls
 * SetBackground. SetBackground advances that index (fondueRot), replaces the backdrop object t2
 * and toggles particle children. The same index decides which prop array, mist spawner or cloud
 * spawner runs. Update then slides t2 downward each frame, or swings it up and down in limbo, and
 * times prop spawns through EntityPool.
 */
using UnityEngine;

public class Background : MonoBehaviour {	
	/// <summary>
	/// Backdrop object created by SetBackground; the previous one is destroyed each time it is
	/// rebuilt.
	/// </summary>
	public Transform t2;
	
	public Sprite[] fondues;
	public Sprite bonusBack;

	public Sprite limboBack;
	public Sprite limboBack1;

	public static Background instance;

	public GameObject stars;

	/// <summary>
	/// Theme index. It selects the sprite and the active particle child, and in MakeProp the prop
	/// array: 0 ice, 1 fire, 2 storm, 3 styx, 4 navidad.
	/// </summary>
	public int fondueRot;
	
	private bool onLimbo;
	
	/// <summary>
	/// FindDown must run before SetBackground, since the new backdrop is placed at down.
	/// </summary>
	public void DoStart()
	{
		instance = this;

		FindUp();
		FindDown();

		fondueRot = Random.Range(0, fondues.Length);
		SetBackground();
	}

	#region PROPS
	public float up = 7f;
	float down = -7f;
	float size = 1f;
	float nextProp;

	public void MoveScenario(bool _up)
	{
		// Moves 10 world units per unscaled second, downward when _up is true, so it keeps moving
		// while time is scaled.
		t2.position += Vector3.up * Time.unscaledDeltaTime * (_up? -1f:1f) * 10f;
	}

	void FindUp()
	{
		// Casts a ray through the top-left screen pixel onto the z = 0 plane; the hit's y is the
		// world height of the view's top edge.
		Ray v = Camera.main.ScreenPointToRay( new Vector3(0f, Camera.main.pixelHeight, 0f) );
		Plane p = new Plane(Vector3.forward * -1f, Vector3.zero);
		
		float d = 0f;
		p.Raycast(v, out d);
		Vector3 _aux = v.GetPoint(d);	
		
		up = _aux.y;		
	}

	float ltime = 471.23892f;
	bool limboDir = false;

	public void SetBackground(int _i = -1)
	{
		// While limbo continues, the limbo backdrop already in place is kept instead of rebuilt.
		if (onLimbo && LevelSystem.instance.limbo)
			return;
		
		if (t2 != null)
			Destroy (t2.gameObject);
		
		GameObject temp = new GameObject();
		
		temp.transform.position = new Vector3(0f, down, 0f);
		temp.transform.localScale = Vector3.one * size;
		
		if (LevelSystem.instance.limbo) {
			temp.AddComponent<SpriteRenderer> ().sprite = limboBack;
		} else {
			
			if (!LevelSystem.instance.onBonus)
				fondueRot = (fondueRot + 1)% (Control.NavidadEfectiva ()? fondues.Length:fondues.Length - 1);

			if (Tutorial.running)
			{
				fondueRot = 0;
			}

			int aux = fondueRot;
			
			// _i only overrides the sprite; fondueRot, which drives effects and props, is
			// unchanged.
			if (_i != -1)
				aux = _i;


			
			temp.AddComponent<SpriteRenderer> ().sprite = LevelSystem.instance.onBonus? limboBack : fondues[aux];
			
			if (Flow.instance.special && LevelSystem.instance.onBonus)
			{
				temp.GetComponent<SpriteRenderer>().sprite = limboBack1;
			}
		}
		
		onLimbo = LevelSystem.instance.limbo;
		
		temp.GetComponent<SpriteRenderer> ().sortingLayerName = "Background";
		temp.GetComponent<SpriteRenderer>().sortingOrder = 0;
		
		t2 = temp.transform;

		stars.SetActive (Options.smooth? false:LevelSystem.instance.onBonusVisually || (LevelSystem.instance.limbo && !Stats.IsNavidad()));

		bool navidadEnabled = !Options.smooth && !LevelSystem.instance.limbo && !LevelSystem.instance.onBonusVisually && !(Tutorial.running && StoreGeneral.instance.tutorial.doBonus);
		         
		transform.Find ("snow").gameObject.SetActive ((fondueRot == 0 || fondueRot == 4) && navidadEnabled);
		transform.Find ("snow_slow").gameObject.SetActive (LevelSystem.instance.limbo && Stats.IsNavidad());

		transform.Find ("sparks").gameObject.SetActive (fondueRot == 1 && navidadEnabled);
		transform.Find ("clouds").gameObject.SetActive (fondueRot == 2 && navidadEnabled);
		
		// Seeds one prop at a random height between -6 and 5 and, for mist or storm themes, fills
		// the screen so a fresh backdrop does not start empty.
		if (!LevelSystem.instance.limbo && !Control.dead && !LevelSystem.instance.limbo && !LevelSystem.instance.onBonusVisually)
			if (!Tutorial.running || !StoreGeneral.instance.tutorial.doBonus)
			{	
				MakeProp (Random.Range (5f, -6f));
			
				if (fondueRot == 3)
					DoMist (true);
				if (fondueRot == 2)
					DoClouds (true);
			}
	}

	void FindDown()
	{
		Ray v = Camera.main.ScreenPointToRay( new Vector3(0f, 0f, 0f) );
		Plane p = new Plane(Vector3.forward * -1f, Vector3.zero);
		
		float d = 0f;
		p.Raycast(v, out d);
		Vector3 _aux = v.GetPoint(d);	
		
		down = _aux.y;
	}
	#endregion

	#region EFFECTS
	public GameObject[] propsIce;
	public GameObject[] propsFire;
	public GameObject[] propsStyx;
	public GameObject[] propsStorm;
	public GameObject[] propsNavidad;
	
	float nextMist;
	float nextCloud;
	#endregion
	
	void Update()
	{
		if (LevelSystem.instance == null)
			return;
	
		if (t2 != null && !LevelSystem.instance.limbo)
			t2.position += Vector3.up * Time.deltaTime * -1f * Control.speed * 0.04f * Control.speedMult * Mathf.InverseLerp (-15.89f, down, t2.position.y);
		else if (LevelSystem.instance.limbo)
		{
			ltime += Time.deltaTime;

			// In limbo the height swings between down and -15.89 along a sine of ltime * 0.01, a
			// period of about 628 seconds.
			float r = Mathf.Lerp (down, -15.89f, (Mathf.Sin (ltime * 0.01f) + 1f) * 0.5f);

			t2.position = new Vector3(t2.position.x, r, t2.position.z);
		}
		
		if (!Control.dead && !LevelSystem.instance.limbo && !LevelSystem.instance.onBonusVisually)
			if (!Tutorial.running || !StoreGeneral.instance.tutorial.doBonus)
			{
				// Scaled by globalMult, so the countdown stops while that multiplier is zero.
				nextProp -= Time.deltaTime * Control.globalMult;
				
				if (nextProp < 0f)
				{
					nextProp = Random.Range (2.5f, 7.5f);
					
					MakeProp (14f);
				}
				
				if (fondueRot == 3)
					DoMist();
				if (fondueRot == 2)
					DoClouds();
			}

		Debug.DrawLine( new Vector3(Control.limit * -1f, up, 0f), new Vector3(Control.limit, up, 0f) );
		Debug.DrawLine( new Vector3(Control.limit * -1f, down, 0f), new Vector3(Control.limit, down, 0f), Color.red );
	}
	
	void MakeProp(float _altura)
	{
		if (Options.smooth)
			return;
		
		GameObject[] props = new GameObject[]{};
		
		switch (fondueRot)
		{
		case 0:
			props = propsIce;
			break;
		case 1:
			props = propsFire;
			break;
		case 2:
			props = propsStorm;
			break;
		case 3:
			props = propsStyx;
			break;
		case 4:
			props = propsNavidad;
			break;
		}

		// Spawns by prefab name through EntityPool, at x = 0 and the given height.
		string s = props[Random.Range (0, props.Length)].name;

		Vector3 v = new Vector3(0f, _altura, 0f);
		
		EntityPool.Spawn (s, v);
	}
	
	void DoMist(bool _fill = false)
	{
		if (Options.smooth)
			return;
		
		if (_fill)
		{
			// Fill pass: heights from -7 up to below 13 with random 3 to 7 unit gaps, e.g. -7,
			// -2.5, 3, 8.2, each getting styx_3 or styx_4.
			for (float i=-7f; i < 13f; i += UnityEngine.Random.Range (3f, 7f))
			{
				EntityPool.Spawn ("styx_" + (UnityEngine.Random.value < 0.5? 3:4).ToString(), new Vector3(0f, i, 0f));
			}
		}
		
		nextMist -= Time.deltaTime * Control.globalMult;
		if (nextMist < 0f)
		{
			nextMist = UnityEngine.Random.Range (.5f, 2f);
			EntityPool.Spawn ("styx_" + (UnityEngine.Random.value < 0.5? 3:4).ToString(), new Vector3(0f, 14f, 0f));
		}
	}
	
	void DoClouds(bool _fill = false)
	{
		if (Options.smooth)
			return;
		
		if (_fill)
		{	
			for (float i=-7f; i < 13f; i += UnityEngine.Random.Range (2f, 6f))
			{				
				// Int Random.Range excludes the upper bound, so names run from storm_4 to storm_6.
				EntityPool.Spawn ("storm_" + UnityEngine.Random.Range (4,7).ToString(), new Vector3(0f, i, 0f));
			}
		}
		
		
		// Uses the same nextMist countdown as DoMist; only one of them runs for a given fondueRot.
		nextMist -= Time.deltaTime * Control.globalMult;
		if (nextMist < 0f)
		{
			nextMist = UnityEngine.Random.Range (.65f, 2f);
			EntityPool.Spawn ("storm_" + UnityEngine.Random.Range (4,7).ToString(), new Vector3(0f, 14f, 0f));
		}
	}
}
