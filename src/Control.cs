using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run: moves the entities every frame, reads the player's input, moves the player over the
/// three lanes (wrapping around at the edges), keeps the timers of dashes, power-ups and shields,
/// takes the hits and pickups the entities report, and starts and ends each run.
/// </summary>
public class Control : MonoBehaviour {
	/// <summary>
	/// How the player steers; the names are shown in the options. Swipe: swipe sideways to change
	/// lane, up to dash. Tap: tap the left or right third to change lane, the middle to dash. Drag:
	/// one lane per stretch dragged sideways, up to dash. Touch: touch a lane to go there, your own
	/// to dash.
	/// </summary>
	public enum Scheme {Swipe, Tap, Drag, Touch}

	public static Control instance;

	public static Scheme scheme;
	public static bool dead;
	public static float limit = 3f;
	public static float speed = startSpeed;
	public static float speedMult = 1f;
	public static float globalMult = 1f;
	public static float speedProp = 1f;
	public static bool magnetic;
	public static bool shield;
	public static bool pshield;
	public static bool reallyStarted;
	public static int ColorIndex;

	#region Table
	const float startSpeed = 6f;			// world units per second at speedProp 1
	const float laneSpeed = 16f;			// sideways, units per second
	const float dashMult = 5f;				// speedMult of a level dash
	const float superDashMult = 1.5f;
	const float superDashTime = 0.4f;
	const float jumpTime = 1f;				// leap at the start and at a revive
	const float dangerTime = 3f;			// burning after a light hit
	const float dangerMult = 0.75f;
	const float hurtTime = 1f;				// no hit counts after a shield took one
	const float peaceAfterRevive = 3f;
	const float peaceAfterDash = 1.5f;
	const float summonPeace = 3f;
	const float reviveClear = 6f;			// hazards cleared up to this far above the player
	const float deathDelay = 1f;			// before the save-me screen
	const float dashPerSoul = 0.025f;		// 40 souls fill the energy meter
	const float magnetRate = 2f;			// magnet rings per second
	const float speedEase = 3f;
	const float fadeTime = 0.75f;
	const float frameTime = 0.1f;
	const float hitSize = 0.8f, pickSize = 1.6f;
	const float swipeLong = 1.5f, swipeShort = 0.3f;	// world units, by Options.sensitivity 0..1
	#endregion

	public GameObject player;
	public GameObject graph;
	public GameObject pet;
	public GameObject shieldRing;
	public Background background;

	public Sprite[] frame0 = new Sprite[Stats.maxCharacters];
	public Sprite[] frame1 = new Sprite[Stats.maxCharacters];
	public Sprite[] frame2 = new Sprite[Stats.maxCharacters];

	public Color currentColor = Color.white;

	public bool levelDash;
	public bool onSuperDash;
	public bool onJump;
	public bool wings;
	public float iDash;
	public float dash;
	public float boostDistance;
	public float maxBoostDistance;
	public float peaceTime;
	public bool danger;
	public int currentTarget = 1;
	public bool paused;

	public int total;
	public int points;
	public int bonusPoints;
	public int restarts;
	public bool free_restart;

	float offset;
	float superDash, jump, dangerLeft, hurt, wingsLeft, magnetLeft, shieldRegen, deathWait;
	bool lostShield, lostPShield;
	bool finalDashReady, finalDashing, greenFire;
	bool extraStars;
	float fade;
	bool fadeMid, pendingLevel;
	Vector3 touchStart;
	bool swiped;
	float frameClock;
	int frame;

	void Awake() {
		instance = this;
		scheme = (Scheme)PlayerPrefs.GetInt("scheme", 0);
	}

	void Start() {
		limit = Mathf.Abs(World(new Vector3(0f, Camera.main.pixelHeight * 0.5f, 0f)).x);
		background.DoStart();
	}

	public static bool NavidadEfectiva() {
		return Stats.IsNavidad() && Stats.navidadColores;
	}

	Session session {
		get { return MissionManagement.currentSession; }
	}

	/// <summary>
	/// The point of the z = 0 plane under a screen point.
	/// </summary>
	static Vector3 World(Vector3 _screen) {
		Ray r = Camera.main.ScreenPointToRay(_screen);
		Plane p = new Plane(Vector3.forward * -1f, Vector3.zero);
		float d = 0f;
		p.Raycast(r, out d);
		return r.GetPoint(d);
	}

	#region Frame
	void Update() {
		// Pooled effects move in the menus too.
		if(EntityPool.activeEntities != null) Entity.AllUpdate();

		speed = startSpeed * speedProp;

		if(!reallyStarted || paused) return;

		float dt = Time.deltaTime;
		Fade();

		if(deathWait > 0f) {
			deathWait -= dt;
			if(deathWait <= 0f) StoreGeneral.instance.saveme_C.Show();
		}

		if(dead) return;

		ReadInput();
		MovePlayer(dt);
		Animate(dt);
		Timers(dt);

		float run = LevelSystem.instance.Tick(dt);
		if(levelDash) {
			boostDistance -= run;
			iDash = boostDistance;
			if(boostDistance <= 0f) EndLevelDash();
		}

		if(!Tutorial.running) {
			if(LevelSystem.instance.onBonus) Flow.instance.HandleBonus(dt);
			else Flow.instance.Tick(dt);

			if(dash >= 1f && !LevelSystem.instance.onBonus && !Flow.instance.PortalPresent()) Summon();
		}

		points = Mathf.FloorToInt(LevelSystem.instance.metros) + bonusPoints;
		FillSession();
	}

	void Timers(float _dt) {
		if(peaceTime > 0f) peaceTime -= _dt;
		if(hurt > 0f) hurt -= _dt;
		if(jump > 0f) {
			jump -= _dt;
			onJump = jump > 0f;
		}
		if(superDash > 0f) {
			superDash -= _dt;
			onSuperDash = superDash > 0f || levelDash;
			DashEffect.instance.emit = onSuperDash;
		}
		if(danger) {
			dangerLeft -= _dt;
			if(dangerLeft <= 0f) danger = false;
		}
		if(wings) {
			wingsLeft -= _dt;
			if(wingsLeft <= 0f) {
				wings = false;
				DoPowerupFX_end();
			}
		}
		if(magnetic) {
			magnetLeft -= _dt;
			if(magnetLeft <= 0f) {
				StopMagnet();
				DoPowerupFX_end();
			}
		}
		if(shieldRegen > 0f) {
			shieldRegen -= _dt;
			if(shieldRegen <= 0f) {
				shield = shield || lostShield;
				pshield = pshield || lostPShield;
				lostShield = lostPShield = false;
			}
		}
		shieldRing.SetActive(shield || pshield);

		float target = levelDash ? dashMult : (onSuperDash ? superDashMult : (danger ? dangerMult : 1f));
		speedMult = Mathf.Lerp(speedMult, target, Mathf.Clamp01(_dt * speedEase));
	}

	/// <summary>
	/// The fade through a portal outside the tutorial (the tutorial fades by itself): the scene is
	/// cleared when the screen is covered, and the world stands still meanwhile.
	/// </summary>
	void Fade() {
		if(fade <= 0f) return;

		fade -= Time.unscaledDeltaTime;
		globalMult = 0f;

		float half = fadeTime / 2f;
		float alpha;
		if(fade > half) {
			alpha = (fade - half) / half;
		}
		else {
			alpha = 1f - fade / half;
			if(!fadeMid) {
				fadeMid = true;
				ClearScene();
			}
		}

		Image image = StoreGeneral.instance.fade.GetComponent<Image>();
		image.color = new Color(1f, 1f, 1f, 1f - alpha);
		if(fade <= 0f) globalMult = 1f;
		image.enabled = fade > 0f;
	}
	#endregion

	#region Player
	void ReadInput() {
		bool press = Input.GetButtonDown("Fire1");
		bool held = Input.GetMouseButton(0);
		Vector3 p = World(Input.mousePosition);
		float stretch = Mathf.Lerp(swipeLong, swipeShort, Options.sensitivity);

		switch(scheme) {
		case Scheme.Swipe:
			if(press) {
				touchStart = p;
				swiped = false;
			}
			else if(held && !swiped) {
				Vector3 d = p - touchStart;
				if(Mathf.Abs(d.x) >= stretch && Mathf.Abs(d.x) > d.y) {
					Move(d.x > 0f ? 1 : -1);
					swiped = true;
				}
				else if(d.y >= stretch) {
					SuperDash();
					swiped = true;
				}
			}
			break;
		case Scheme.Tap:
			if(press) {
				if(p.x < limit / -3f) Move(-1);
				else if(p.x > limit / 3f) Move(1);
				else SuperDash();
			}
			break;
		case Scheme.Drag:
			if(press) {
				touchStart = p;
				swiped = false;
			}
			else if(held) {
				Vector3 d = p - touchStart;
				if(Mathf.Abs(d.x) >= stretch) {
					int dir = d.x > 0f ? 1 : -1;
					Move(dir);
					touchStart.x += dir * stretch;
				}
				if(!swiped && d.y >= stretch) {
					SuperDash();
					swiped = true;
				}
			}
			break;
		case Scheme.Touch:
			if(press) {
				int lane = Mathf.Clamp(Mathf.RoundToInt(p.x * 3f / (2f * limit)) + 1, 0, 2);
				if(lane == currentTarget) SuperDash();
				while(lane != currentTarget) Move(lane > currentTarget ? 1 : -1);
			}
			break;
		}
	}

	/// <summary>
	/// One lane to the right (1) or left (-1); past an edge the way wraps to the other side.
	/// </summary>
	void Move(int _dir) {
		int lane = (currentTarget + _dir + 3) % 3;

		Flow.instance.prev = currentTarget;
		currentTarget = lane;
		Flow.instance.current = lane;
		Flow.instance.change = _dir;
		offset += _dir * limit * 2f / 3f;
		Audio.instance.Play(Audio.Clips.Swipe, 1f, player.transform.position.x / limit);
	}

	void MovePlayer(float _dt) {
		if(offset == 0f) return;

		float step = (offset > 0f ? 1f : -1f) * Mathf.Min(Mathf.Abs(offset), laneSpeed * _dt);
		offset -= step;

		Vector3 pos = player.transform.position;
		pos.x += step;
		if(pos.x > limit) pos.x -= 2f * limit;
		if(pos.x < -limit) pos.x += 2f * limit;
		if(offset == 0f) {
			pos.x = Flow.GetPos(currentTarget);
			Flow.instance.change = 0;
		}
		player.transform.position = pos;
	}

	void PlaceInLane(int _lane) {
		currentTarget = _lane;
		offset = 0f;
		Flow.instance.current = Flow.instance.prev = _lane;
		Flow.instance.change = 0;
		Vector3 pos = player.transform.position;
		pos.x = Flow.GetPos(_lane);
		player.transform.position = pos;
	}

	void Animate(float _dt) {
		frameClock -= _dt;
		if(frameClock > 0f) return;
		frameClock = frameTime;
		frame = (frame + 1) % 3;

		Sprite[] frames = frame == 0 ? frame0 : (frame == 1 ? frame1 : frame2);
		if(frames[Home.character] != null) graph.GetComponent<SpriteRenderer>().sprite = frames[Home.character];
	}

	void SuperDash() {
		if(superDash > 0f) return;
		superDash = superDashTime;
		onSuperDash = true;
		DashEffect.instance.emit = true;
		Audio.instance.Play(Audio.Clips.Swipe, 1f, player.transform.position.x / limit);
	}

	void StartLevelDash(float _metros) {
		levelDash = true;
		boostDistance = _metros;
		iDash = _metros;
		onSuperDash = true;
		DashEffect.instance.emit = true;
	}

	void EndLevelDash() {
		levelDash = false;
		boostDistance = 0f;
		iDash = 0f;
		onSuperDash = superDash > 0f;
		DashEffect.instance.emit = onSuperDash;
		peaceTime = Mathf.Max(peaceTime, peaceAfterDash);

		if(finalDashing) {
			finalDashing = false;
			Kill();
		}
	}

	public Rect GetHitRect() {
		if(dead) return new Rect(0f, 0f, 0f, 0f);
		Vector3 p = player.transform.position;
		return new Rect(p.x - hitSize / 2f, p.y - hitSize / 2f, hitSize, hitSize);
	}

	public Rect GetPickRect() {
		Vector3 p = player.transform.position;
		return new Rect(p.x - pickSize / 2f, p.y - pickSize / 2f, pickSize, pickSize);
	}
	#endregion

	#region Points
	public void GenericBonus(int _amount) {
		GenericBonus(_amount, player.transform.position + Vector3.up);
	}

	/// <summary>
	/// Bonus points, raised by the combo skill and doubled by an ExtraPoints pet, shown where they
	/// were won.
	/// </summary>
	public void GenericBonus(int _amount, Vector3 _position) {
		int value = Mathf.RoundToInt(_amount * Skills.GetComboBonusRate() * (PetStats.HasSkill(-2, PetStats.PetSkills.ExtraPoints) ? 2f : 1f));
		bonusPoints += value;
		points += value;
		Combo(value.ToString(), 2, "+", _position);
	}

	/// <summary>
	/// A number popping up over the player; text holds digits only, set picks the digit sprites
	/// (1 to 3).
	/// </summary>
	public void Cartilito(string _text, int _set, bool _flag, string _prefix) {
		Combo(_text, _set, _prefix, player.transform.position + Vector3.up);
	}

	void Combo(string _text, int _set, string _prefix, Vector3 _position) {
		MiniCombo combo = EntityPool.Spawn(Flow.miniCombo, _position) as MiniCombo;
		combo.text = _text;
		combo.set = _set;
		combo.prefix = _prefix;
		combo.color = currentColor;
	}

	/// <summary>
	/// Souls that reached the counter. Past Skills.GetValueDist2() metres each is worth 2, past
	/// GetValueDist3() 3 (-1: never); the ExtraStars boost doubles them. Outside the bonus level
	/// they fill the energy meter.
	/// </summary>
	public void PickupSoul(int _souls) {
		float metros = LevelSystem.instance.metros;
		float d2 = Skills.GetValueDist2();
		float d3 = Skills.GetValueDist3();
		int value = (d3 >= 0f && metros >= d3) ? 3 : ((d2 >= 0f && metros >= d2) ? 2 : 1);
		if(extraStars) value *= 2;

		total += _souls * value;

		if(!LevelSystem.instance.onBonus) {
			dash = Mathf.Min(1f, dash + _souls * dashPerSoul * Skills.GetEnergyBarFillrate());
		}
	}

	public void PickFeather() {
		int feathers = PetStats.HasSkill(-2, PetStats.PetSkills.ExtraRune) ? 2 : 1;
		Stats.AddFeathers(feathers);
		session.feathers += feathers;
	}
	#endregion

	#region Powerups
	public void PickWings() {
		PickWings(Skills.GetWingLength());
	}

	public void PickWings(float _time) {
		wings = true;
		wingsLeft = Mathf.Max(wingsLeft, _time);
	}

	public void PickMagnet() {
		PickMagnet(Skills.GetMagnetLength());
	}

	public void PickMagnet(float _time) {
		magnetic = true;
		magnetLeft = Mathf.Max(magnetLeft, _time);
		MagneticFX.instance.emissionRate = magnetRate;
	}

	void StopMagnet() {
		magnetic = false;
		magnetLeft = 0f;
		MagneticFX.instance.emissionRate = 0f;
	}

	public void PickThunder() {
		Thunder.instance.Activate();
	}

	/// <summary>
	/// A power-up ran out.
	/// </summary>
	public void DoPowerupFX_end() {
		PickFX.Make(player.transform.position);
		Audio.instance.Play(Audio.Clips.Powerup, 1f, player.transform.position.x / limit);
	}
	#endregion

	#region Hits
	public void HitBrick() {
		Hit(true);
	}

	public void HitEnemy() {
		Hit(false);
	}

	public void HitMegaBrick() {
		Hit(false);
	}

	/// <summary>
	/// A shield takes the hit first (and comes back after Skills.GetShieldRegeneration() seconds,
	/// -1: never). Otherwise a light hit leaves the player burning for a while; a second light hit
	/// then, or any hard hit, is fatal.
	/// </summary>
	void Hit(bool _light) {
		// Nothing hurts during a fade (the world stands still then).
		if(dead || wings || levelDash || hurt > 0f || globalMult == 0f) return;

		if(shield || pshield) {
			if(shield) {
				shield = false;
				lostShield = true;
			}
			else {
				pshield = false;
				lostPShield = true;
			}
			session.shieldLost = true;
			hurt = hurtTime;
			float regen = Skills.GetShieldRegeneration();
			if(regen > 0f) shieldRegen = regen;
			Audio.instance.Play(Audio.Clips.EnemyHit, 1f, player.transform.position.x / limit);
			return;
		}

		if(_light && !danger) {
			danger = true;
			dangerLeft = dangerTime;
			return;
		}

		greenFire = _light;
		Die();
	}

	public void ConsiderPShield() {
		pshield = true;
	}

	void Die() {
		// The final dash boost puts off death for one last dash.
		if(finalDashReady) {
			finalDashReady = false;
			finalDashing = true;
			StartLevelDash(Skills.GetFinalDashDistance());
			return;
		}
		Kill();
	}

	void Kill() {
		dead = true;
		Audio.instance.Play(Audio.Clips.PlayerDie, 1f, player.transform.position.x / limit);
		StopMagnet();
		wings = false;
		Thunder.instance.Deactivate();
		superDash = 0f;
		onSuperDash = false;
		DashEffect.instance.emit = false;

		if(Tutorial.running) {
			StoreGeneral.instance.tutorial.Died();
			return;
		}

		PetGreenFirePopup.diedGreenFire = greenFire;
		session.greenFire = session.greenFire || greenFire;
		deathWait = deathDelay;
	}

	/// <summary>
	/// Back to life after a revive (called by the jackpot once it has paid out).
	/// </summary>
	public void Revive() {
		restarts++;
		session.savemes++;
		dead = false;
		danger = false;
		greenFire = false;
		ReviveFX.instance.Run();

		float top = player.transform.position.y + reviveClear;
		foreach(Entity e in new List<Entity>(EntityPool.activeEntities)) {
			if(e.active && e.transform.position.y < top) e.Hazarded();
		}

		peaceTime = Mathf.Max(peaceTime, peaceAfterRevive);
		jump = jumpTime;
		onJump = true;
		StoreGeneral.instance.hud.Show();
	}

	public void PickFreeRevive() {
		free_restart = true;
	}
	#endregion

	#region Levels
	/// <summary>
	/// The energy meter is full: a thunder wave clears the way and a portal to the bonus level
	/// comes.
	/// </summary>
	public void Summon() {
		Thunder.instance.DoSummonWave(player.transform.position);
		peaceTime = Mathf.Max(peaceTime, summonPeace);
		dash = 0f;
		Flow.instance.SpawnPortal();
	}

	/// <summary>
	/// The player entered a portal: into or out of the bonus level, through a fade.
	/// </summary>
	public void Transition(GameObject _portal) {
		if(pendingLevel) return;

		StoreGeneral.instance.tutorial.Portal();
		Pet.Portal();

		LevelSystem.instance.Portal();
		if(LevelSystem.instance.onBonus) {
			session.portals++;
			Flow.instance.special = PetStats.HasSkill(-2, PetStats.PetSkills.SpecialFever);
		}
		Audio.instance.Play(Audio.Clips.Bonus, 1f, 0f);

		pendingLevel = true;
		if(Tutorial.running) {
			StoreGeneral.instance.tutorial.Transition();
		}
		else {
			fade = fadeTime;
			fadeMid = false;
		}
	}

	/// <summary>
	/// Under the middle of a fade, with the screen covered: every pooled entity goes back to the pool, the level entered
	/// through a portal shows, and a tutorial death starts again in the middle lane.
	/// </summary>
	public void ClearScene() {
		foreach(Entity e in new List<Entity>(EntityPool.activeEntities)) {
			EntityPool.Despawn(e);
		}
		PickFX.Clean();
		MorceauxFX.Clean();
		Flow.instance.Clear();

		if(pendingLevel) {
			pendingLevel = false;
			LevelSystem.instance.onBonusVisually = LevelSystem.instance.onBonus;
			Background.instance.SetBackground();
			peaceTime = Mathf.Max(peaceTime, summonPeace);
		}

		if(Tutorial.running) {
			dead = false;
			PlaceInLane(Flow.instance.current);
		}
	}
	#endregion

	#region Run
	/// <summary>
	/// Starts the run, after the burst offer.
	/// </summary>
	public void ReallyStart() {
		ResetRun();
		points = total = bonusPoints = restarts = 0;
		free_restart = false;
		dash = 0f;

		if(session == null) MissionManagement.StartGame();
		LevelSystem.instance.StartRun();
		Flow.instance.Restart();
		PlaceInLane(1);

		Pet.Restart();
		if(PetStats.pet != -1) {
			Instantiate(pet, player.transform.position + Vector3.up * -1.05f, Quaternion.identity);
		}

		int c = Home.character;
		ColorIndex = Texturizer.instance.configs.prefs[3 * c + Texturizer.GetRuneLayer(c)].content;
		Texturizer.instance.DoAnimation(c);
		Texturizer.instance.DoBar(ColorIndex);
		Texturizer.instance.DoThunder(ColorIndex);
		Thunder.instance.Choose();
		currentColor = StoreGeneral.instance.home.textColorsClear[c];

		if(!Tutorial.running) {
			foreach(BoostsStats.Boost b in BoostsStats.equip) Boost(b);
		}

		if(maxBoostDistance > 0f) {
			StartLevelDash(maxBoostDistance);
			maxBoostDistance = 0f;
		}

		jump = jumpTime;
		onJump = true;

		Background.instance.SetBackground();
		Publi.GoIngame();
		reallyStarted = true;
		FillSession();
	}

	/// <summary>
	/// What an equipped boost does at the start; the dashes and the shield are paid in souls each
	/// run (Skills.Get*Cost), and are left out when the souls are short.
	/// </summary>
	void Boost(BoostsStats.Boost _boost) {
		switch(_boost) {
		case BoostsStats.Boost.ExtraStars:
			extraStars = true;
			break;
		case BoostsStats.Boost.StartDash:
			if(Pay(Skills.GetInitialDashCost())) StartLevelDash(Skills.GetInitialDashDistance());
			break;
		case BoostsStats.Boost.Shield:
			if(Pay(Skills.GetShieldCost())) shield = true;
			break;
		case BoostsStats.Boost.FinalDash:
			if(Pay(Skills.GetFinalDashCost())) finalDashReady = true;
			break;
		case BoostsStats.Boost.Magnet:
			PickMagnet();
			break;
		}
	}

	bool Pay(int _souls) {
		if(Stats.souls < _souls) return false;
		Stats.AddSouls(-_souls);
		return true;
	}

	void ResetRun() {
		// Still dead here after a run, so an active thunder stops without its summon wave.
		Thunder.instance.Deactivate();
		dead = false;
		danger = false;
		greenFire = false;
		shield = pshield = lostShield = lostPShield = false;
		wings = false;
		StopMagnet();
		levelDash = onSuperDash = onJump = false;
		finalDashReady = finalDashing = extraStars = false;
		iDash = boostDistance = 0f;
		superDash = jump = dangerLeft = hurt = wingsLeft = shieldRegen = deathWait = peaceTime = 0f;
		DashEffect.instance.emit = false;
		speedMult = 1f;
		globalMult = 1f;
		speedProp = 1f;
		paused = false;
	}

	/// <summary>
	/// Keeps the session's run values current, so the pause screen and the missions see them.
	/// </summary>
	void FillSession() {
		Session s = session;
		s.points = points;
		s.souls = total;
		s.metros = LevelSystem.instance.metros;
		s.character = Home.character;
	}

	/// <summary>
	/// No revive: the run ends.
	/// </summary>
	public void Decline() {
		EndRun();
	}

	/// <summary>
	/// Quit from the pause screen.
	/// </summary>
	public void ForceQuit() {
		EndRun();
	}

	/// <summary>
	/// Records the run (statistics, missions, souls) and shows the results, then the post-run
	/// popups; the world goes back to limbo behind them.
	/// </summary>
	void EndRun() {
		reallyStarted = false;
		dead = true;
		deathWait = 0f;
		StoreGeneral.instance.hud.Hide();

		float metros = LevelSystem.instance.metros;
		Results.record = points > Achievements.GetValue(MissionManagement.Values.Points);
		Results.softrecord = Results.record || metros > Achievements.GetValue(MissionManagement.Values.Metros);
		Results.gdoRate = Results.record && !Stats.alreadyRated;
		Stats.sessions++;
		Stats.averageMetros += (metros - Stats.averageMetros) / Stats.sessions;
		Stats.lastRound = metros;

		FillSession();
		MissionManagement.EndGame();
		Stats.EndGame();

		StoreGeneral.instance.results_C.GetValues();
		StoreGeneral.instance.results_C.Show();
		PetGreenFirePopup.Check();

		Limbo();
	}

	/// <summary>
	/// The tutorial's last hint was closed: its souls are kept and the player goes home.
	/// </summary>
	public void ClearTutorial() {
		reallyStarted = false;
		dead = true;
		Stats.EndGame();
		StoreGeneral.instance.hud.Hide();
		Limbo();
		StoreGeneral.instance.GoHome();
	}

	void Limbo() {
		ResetRun();
		Pet.Restart();
		LevelSystem.instance.EndRun();
		ClearScene();
		shieldRing.SetActive(false);
		Background.instance.SetBackground();
	}

	public void PauseToggle(bool _pause) {
		paused = _pause;
		Time.timeScale = _pause ? 0f : 1f;
		if(_pause) {
			StoreGeneral.instance.pause_C.Show();
		}
		else {
			StoreGeneral.instance.pause_C.Hide();
		}
	}
	#endregion
}
