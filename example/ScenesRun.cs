// The example host's scene 2, run part: Control, Flow, LevelSystem, the entity pools and the in-run effects.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The camera: on the 480x800 portrait screen, orthographic size 5 (the loading scene's camera
	// too) shows x -3..3 (Control.limit: lanes at -2, 0 and 2, the enemies turning at 3.1 just past
	// the edges) and y -5..5 (Background's up and down; thunder strikes down to -5; entities enter at
	// y 14 and are lost below -7.7, both off screen).
	const float runCameraSize = 5f;
	// The player runs low on the screen: pets hover 1.05 below it, thunder strikes y -5..2.
	const float playerY = -3f;
	const float fieldHalfWidth = runCameraSize * 480f / 800f;

	static void BuildRun()
	{
		GameObject cam = EngineHost.NewObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>().orthographicSize = runCameraSize;

		// The player: the "Player" trigger portals look for, its picture (with the dash trail), the
		// shield ring and the effects that follow it.
		GameObject player = EngineHost.NewObject("player");
		player.tag = "Player";
		player.transform.position = new Vector3(0f, playerY, 0f);
		player.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
		player.AddComponent<Rigidbody2D>().isKinematic = true;
		GameObject graph = EngineHost.Child(player, "graph");
		graph.AddComponent<SpriteRenderer>();
		graph.AddComponent<DashEffect>();
		GameObject shieldRing = EngineHost.Child(player, "shield");
		shieldRing.AddComponent<SpriteRenderer>();
		// Its two halves, drawn as lines in the ring's colour.
		for (int i = 0; i < 2; i++)
		{
			GameObject half = EngineHost.Child(shieldRing, i == 0 ? "front" : "back");
			half.AddComponent<LineRenderer>();
			half.AddComponent<GlowThorus>().inv = i == 1;
		}
		shieldRing.SetActive(false);

		GameObject thunder = EngineHost.Child(player, "thunder");
		Thunder th = thunder.AddComponent<Thunder>();
		th.mat = new Material();
		th.matPet = new Material();
		EngineHost.Child(thunder, "CFX_ElectricGround").AddComponent<ParticleSystem>().emissionRate = 0f;
		EngineHost.Child(thunder, "Sparkles").AddComponent<ParticleSystem>().emissionRate = 0f;

		GameObject magnetWave = EngineHost.Prefab("magnetWave");
		magnetWave.AddComponent<MeshRenderer>();
		EngineHost.Child(player, "magnetic").AddComponent<MagneticFX>().prefab = magnetWave;

		// One revive burst a rune colour (18), switched off again once played.
		ReviveFX revive = EngineHost.Child(player, "revive").AddComponent<ReviveFX>();
		revive.particles = new GameObject[18];
		for (int i = 0; i < revive.particles.Length; i++)
		{
			revive.particles[i] = EngineHost.Child(revive.gameObject, "revive" + i);
			Particles(revive.particles[i]);
			revive.particles[i].AddComponent<DeactivateAfter>();
			revive.particles[i].SetActive(false);
		}

		// The mirror copy drawn 2*limit away, for the wrap between the edge lanes.
		GameObject doppleganger = EngineHost.NewObject("doppleganger");
		doppleganger.AddComponent<Doppleganger>();
		EngineHost.Child(doppleganger, "graph").AddComponent<SpriteRenderer>();

		// The pets: one prefab, instantiated at the start of a run and by pet bubbles.
		GameObject pet = EngineHost.Prefab("pet");
		pet.AddComponent<SpriteRenderer>();
		pet.AddComponent<Pet>();

		List<Entity> pool = new List<Entity>();
		GameObject background = BuildBackground(pool);

		GameObject game = EngineHost.NewObject("Control");
		Control control = game.AddComponent<Control>();
		control.player = player;
		control.graph = graph;
		control.pet = pet;
		control.shieldRing = shieldRing;
		control.background = background.GetComponent<Background>();
		game.AddComponent<Flow>();
		game.AddComponent<LevelSystem>();

		// Effects shared by every entity, moved to where they play.
		GameObject pick = EngineHost.NewObject("PickFX");
		pick.AddComponent<PickFX>().particles = Particles(pick);
		GameObject morceaux = EngineHost.NewObject("MorceauxFX");
		morceaux.AddComponent<MorceauxFX>().particles = Particles(morceaux);
		FxSystems(EngineHost.NewObject("RayoFX").AddComponent<RayoFX>(), 5);
		FxSystems(EngineHost.NewObject("MuerteEnemyFX").AddComponent<MuerteEnemyFX>(), 3);

		// Rain's drops are not pooled, so nothing would move them: it stays switched off.
		Rain rain = EngineHost.NewObject("Rain").AddComponent<Rain>();
		rain.fireDrop = DropPrefab("fireDrop");
		rain.iceDrop = DropPrefab("iceDrop");
		rain.gameObject.SetActive(false);

		BuildTexturizer();
		BuildPool(pet, pool);
	}

	/// <summary>What StoreGeneral (menu part) and the run part hold of each other: called after both are built.</summary>
	static void LinkRun()
	{
		StoreGeneral store = FindComponent<StoreGeneral>();
		store.texturizer = EngineHost.Find("Texturizer").GetComponent<Texturizer>();
		store.entityPool = EngineHost.Find("EntityPool").GetComponent<EntityPool>();
		// The characters' pictures and runes Texturizer draws belong to the home screen.
		EngineHost.Find("homeChibis").transform.SetParent(store.home.transform);
	}

	static T FindComponent<T>() where T : Component
	{
		foreach (GameObject root in EngineHost.Roots())
		{
			T found = FindComponent<T>(root.transform);
			if (found != null) return found;
		}
		return null;
	}

	static T FindComponent<T>(Transform t) where T : Component
	{
		T c = t.GetComponent<T>();
		if (c != null) return c;
		for (int i = 0; i < t.childCount; i++)
		{
			c = FindComponent<T>(t.GetChild(i));
			if (c != null) return c;
		}
		return null;
	}

	/// <summary>A particle system that only emits when told (bursts, streams set by the code).</summary>
	static ParticleSystem Particles(GameObject go)
	{
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.playOnAwake = false;
		ps.emissionRate = 0f;
		ps.loop = false;
		ps.duration = 1f;
		ps.startLifetime = 1f;
		return ps;
	}

	static void FxSystems(PermanentParticlesFX fx, int count)
	{
		fx.systems = new ParticleSystem[count];
		for (int i = 0; i < count; i++) fx.systems[i] = Particles(EngineHost.Child(fx.gameObject, i.ToString()));
	}

	static Sprite Blank(string name) { return EngineHost.BlankSprite(name, 4, 4, Color.white); }

	static Sprite[] Blanks(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Blank(name + i);
		return sprites;
	}

	static GameObject DropPrefab(string name)
	{
		GameObject drop = EngineHost.Prefab(name);
		drop.AddComponent<Drop>();
		Particles(EngineHost.Child(drop, "trail")).loop = true;
		return drop;
	}

	#region Background
	static GameObject BuildBackground(List<Entity> pool)
	{
		GameObject go = EngineHost.NewObject("Background");
		Background bg = go.AddComponent<Background>();
		// Themes 0..4: ice, fire, storm, styx, Christmas (the last only at Christmas).
		bg.fondues = Blanks("fondue", 5);
		bg.bonusBack = Blank("bonusBack");
		bg.limboBack = Blank("limboBack");
		bg.limboBack1 = Blank("limboBack1");
		bg.stars = EngineHost.Child(go, "stars");
		foreach (string fx in new string[] { "snow", "snow_slow", "sparks", "clouds" }) Particles(EngineHost.Child(go, fx));
		// Props of each theme, pooled by their names.
		bg.propsIce = new GameObject[] { PoolProp("ice_1", false, pool), PoolProp("ice_2", false, pool) };
		bg.propsFire = new GameObject[] { PoolProp("fire_1", false, pool), PoolProp("fire_2", false, pool) };
		bg.propsStorm = new GameObject[] { PoolProp("storm_1", false, pool), PoolProp("storm_2", false, pool) };
		bg.propsStyx = new GameObject[] { PoolProp("styx_1", false, pool), PoolProp("styx_2", false, pool) };
		bg.propsNavidad = new GameObject[] { PoolProp("navidad_1", false, pool), PoolProp("navidad_2", false, pool) };
		// The mist (styx_3/4) and the storm clouds (storm_4..6) Background spawns by name.
		foreach (string mist in new string[] { "styx_3", "styx_4", "storm_4", "storm_5", "storm_6" }) PoolProp(mist, true, pool);
		return go;
	}

	/// <summary>A scenery prop prefab (pooled by name); mist and clouds span the width, anywhere across it.</summary>
	static GameObject PoolProp(string name, bool fullwidth, List<Entity> pool)
	{
		Prop p = PoolEntity<Prop>(name, 2, pool, "Scenario");
		p.gameObject.AddComponent<SpriteRenderer>().sprite = Blank(name);
		p.minScale = p.maxScale = 1f;
		p.fullwidth = p.fullSet = fullwidth;
		return p.gameObject;
	}
	#endregion

	#region Texturizer
	// Character art: 9 characters x (standing image + 3 run frames). The patches Texturizer pastes
	// reach x 235+16 and y 288+16 on character 3, so every picture is 256 x 320.
	const int chibiWidth = 256, chibiHeight = 320;

	static void BuildTexturizer()
	{
		GameObject go = EngineHost.NewObject("Texturizer");
		Texturizer tx = go.AddComponent<Texturizer>();
		// Every character's pictures are cut from one placeholder sheet; character 0's wrath art from another.
		Texture2D sheet = ChibiArt("chibis", new Color(0.8f, 0.4f, 0.3f, 1f));
		Texture2D wrathSheet = ChibiArt("wrath", new Color(0.9f, 0.2f, 0.1f, 1f));
		tx.originals = new Sprite[36];
		for (int i = 0; i < tx.originals.Length; i++) tx.originals[i] = Chibi(sheet);
		// Character 0's art in and out of wrath mode.
		tx.wrathNoFire = new Sprite[] { tx.originals[0], tx.originals[1], tx.originals[2], tx.originals[3] };
		tx.wrathFire = new Sprite[4];
		for (int i = 0; i < 4; i++) tx.wrathFire[i] = Chibi(wrathSheet);
		tx.original_runes = new Sprite[9];
		for (int i = 0; i < 9; i++) tx.original_runes[i] = EngineHost.BlankSprite("rune" + i, 32, 32, new Color(0.8f, 0.3f, 0.3f, 1f));
		tx.patchSprites = new Sprite[20];
		for (int i = 0; i < tx.patchSprites.Length; i++) tx.patchSprites[i] = EngineHost.BlankSprite("patch" + i, 16, 16, new Color(0.2f, 0.2f, 0.2f, 1f));
		tx.energy_bar = EngineHost.BlankSprite("energy_bar", 64, 16, new Color(0.3f, 0.6f, 0.9f, 1f));
		tx.thunder = EngineHost.BlankSprite("thunder", 16, 64, new Color(0.6f, 0.8f, 1f, 1f)).texture;
		// The fixed bars: player, harold, wapercii, trees, the three boss bars and bar 4.
		tx.originalBars = new Sprite[8];
		for (int i = 0; i < tx.originalBars.Length; i++) tx.originalBars[i] = EngineHost.BlankSprite("bar" + i, 64, 16, Color.white);

		// The home screen's picture and rune of each character (LinkRun puts them under Home).
		GameObject home = EngineHost.NewObject("homeChibis");
		tx.chibis_runa = new SpriteRenderer[9];
		tx.renderers_runas = new SpriteRenderer[9];
		for (int i = 0; i < 9; i++)
		{
			tx.chibis_runa[i] = EngineHost.Child(home, "chibi" + i).AddComponent<SpriteRenderer>();
			tx.renderers_runas[i] = EngineHost.Child(tx.chibis_runa[i].gameObject, "rune").AddComponent<SpriteRenderer>();
		}
	}

	/// <summary>Placeholder character art: horizontal bands in the alpha ranges Texturizer reads as
	/// layer 0, 1, 2 and the hack layer, so every colour choice shows.</summary>
	static Texture2D ChibiArt(string name, Color color)
	{
		Texture2D sheet = EngineHost.BlankSprite(name, chibiWidth, chibiHeight, Color.clear).texture;
		float[] alphas = { 0.85f, 0.7f, 0.6f, 0.4f };
		Color[] pixels = new Color[chibiWidth * chibiHeight];
		for (int y = 0; y < chibiHeight; y++)
		{
			color.a = alphas[y * alphas.Length / chibiHeight];
			for (int x = 0; x < chibiWidth; x++) pixels[y * chibiWidth + x] = color;
		}
		sheet.SetPixels(pixels);
		sheet.Apply();
		return sheet;
	}

	static Sprite Chibi(Texture2D sheet)
	{
		return Sprite.Create(sheet, new Rect(0f, 0f, chibiWidth, chibiHeight), new Vector2(0.5f, 0.5f), 100f);
	}
	#endregion

	#region Pools
	static void BuildPool(GameObject pet, List<Entity> pool)
	{

		// Souls: a soul is worth 1; the bubbles 5, 15 and 100.
		GameObject soul = PoolSoul("soul", 1, 40, pool);
		PoolSoul("bubbleSoulPurple", 5, 4, pool);
		PoolSoul("bubbleSoulRed", 15, 4, pool);
		PoolSoul("bubbleSoul100", 100, 2, pool);

		// Obstacles ("Brick" for the thunder waves).
		Brick brick = PoolEntity<Brick>("brick", 9, pool, "Brick");
		brick.gameObject.AddComponent<SpriteRenderer>();
		brick.normal = Blank("brick");
		brick.broken = Blank("brickBroken");
		BrickSpring spring = PoolEntity<BrickSpring>("brickSpring", 3, pool, "Brick");
		spring.gameObject.AddComponent<SpriteRenderer>();
		spring.normal = Blank("brickSpring");
		spring.broken = Blank("brickSpringBroken");
		PoolEntity<MegaBrick>("megabrick", 4, pool, "Brick");
		PoolEntity<MegaBrickSpring>("megabrickSpring", 3, pool, "Brick");
		// The spinning chain: up to 18 balls, children "1".."18".
		BrickRotate chain = PoolEntity<BrickRotate>("brickRotate", 2, pool, "Brick");
		for (int i = 1; i <= 18; i++) EngineHost.Child(chain.gameObject, i.ToString()).AddComponent<BrickFireball>();

		// Enemies ("Enemy" for the thunder), each dropping a soul when killed.
		// Each has 3 animation frames and a Christmas hat child placed for each frame.
		Enemy mummy = PoolEntity<Enemy>("mummy", 3, pool, "Enemy");
		mummy.type = Enemy.EnemyType.Demon;
		mummy.soul = soul;
		mummy.frames = Blanks("mummy", 3);
		mummy.hat = EnemyHat(mummy, out mummy.hatPositions);
		Enemy_Gargoyle gargoyle = PoolEntity<Enemy_Gargoyle>("gargoyle", 3, pool, "Enemy");
		gargoyle.type = Enemy.EnemyType.Gargoyle;
		gargoyle.soul = soul;
		gargoyle.frames = Blanks("gargoyle", 3);
		gargoyle.hat = EnemyHat(gargoyle, out gargoyle.hatPositions);
		Enemy_Follower succubus = PoolEntity<Enemy_Follower>("succubus", 3, pool, "Enemy");
		succubus.type = Enemy.EnemyType.Succubus;
		succubus.soul = soul;
		succubus.frames = Blanks("succubus", 3);
		succubus.hat = EnemyHat(succubus, out succubus.hatPositions);
		Enemy_HShot elemental = PoolEntity<Enemy_HShot>("elemental", 3, pool, "Enemy");
		elemental.type = Enemy.EnemyType.Elemental;
		elemental.soul = soul;
		elemental.frames = Blanks("elemental", 3);
		elemental.hat = EnemyHat(elemental, out elemental.hatPositions);
		elemental.ball = PoolEntity<FireBall>("fireball", 4, pool).gameObject;
		// A level dash draws the enemies in, to kill them as they come near.
		foreach (Entity enemy in new Entity[] { mummy, gargoyle, succubus, elemental }) enemy.dashMagnetic = true;

		// Pickups: the runes go to the magnet like the souls; the rest only to a dash.
		PoolEntity<Box>("box", 2, pool).dashMagnetic = true;
		PoolEntity<Feather>("feather", 2, pool).magnetic = true;
		PoolEntity<PowerUp_Magnetic>("magnet", 2, pool).dashMagnetic = true;
		PoolEntity<PowerUp_Wings>("wing", 2, pool).dashMagnetic = true;
		PoolEntity<PowerUp_Thunder>("thunder", 2, pool).dashMagnetic = true;
		// These two switch themselves on and off as they are spawned and despawned.
		PinataIngame pinata = PoolEntity<PinataIngame>("pinataingame", 1, pool);
		pinata.dashMagnetic = true;
		pinata.gameObject.SetActive(false);
		PetBubble bubble = PoolEntity<PetBubble>("petBubble", 1, pool);
		bubble.dashMagnetic = true;
		bubble.pet = pet;
		EngineHost.Child(bubble.gameObject, "pet").AddComponent<SpriteRenderer>();
		PetBall ball = PoolEntity<PetBall>("petBall", 2, pool);
		ball.container = EngineHost.Child(ball.gameObject, "container").transform;

		// What pets turn enemies into.
		foreach (string sweet in new string[] { "pastelin", "pastelin_cookies", "pastelinHalloween" })
		{
			Pastelin p = PoolEntity<Pastelin>(sweet, 2, pool);
			p.magnetic = true;
			p.gameObject.AddComponent<SpriteRenderer>();
			p.sprites = Blanks(sweet, 3);
		}
		Fireball_Heart heart = PoolEntity<Fireball_Heart>("corazoncito", 2, pool);
		heart.magnetic = true;
		heart.parts = Particles(EngineHost.Child(heart.gameObject, "parts"));
		Puf puf = PoolEntity<Puf>("puf", 3, pool);
		puf.gameObject.AddComponent<SpriteRenderer>();
		puf.possibles = Blanks("puf", 3);

		// Portals: two markers (player, "Satan") first, then the two fires.
		Portal portal = PoolEntity<Portal>("portal", 2, pool);
		portal.gameObject.AddComponent<Collider2D>().size = new Vector2(2f * fieldHalfWidth, 1f);
		foreach (string child in new string[] { "player", "satan", "fire", "fire2" }) EngineHost.Child(portal.gameObject, child);

		// The best distance's bar, bursting into its own particles.
		RecordBar record = PoolEntity<RecordBar>("recordbar", 1, pool);
		record.gameObject.SetActive(false);
		record.destroy = PoolEffect("recordbarFX", 1, pool).gameObject;
		record.destroy.AddComponent<MeshRenderer>();
		GameObject canvas = EngineHost.Child(record.gameObject, "Canvas");
		canvas.AddComponent<Canvas>();
		EngineHost.Child(canvas, "bar").AddComponent<Image>();

		// Score popups: children "0", "1" (digits, more cloned from "1") and "p" (the sign); each
		// set holds digits 0..9, "+" and "-".
		MiniCombo combo = PoolEntity<MiniCombo>("minicombo", 6, pool);
		foreach (string child in new string[] { "0", "1", "p" }) EngineHost.Child(combo.gameObject, child).AddComponent<SpriteRenderer>();
		combo.sprites1 = Blanks("digit1_", 12);
		combo.sprites2 = Blanks("digit2_", 12);
		combo.sprites3 = Blanks("digit3_", 12);

		// Pooled particle effects, back in the pool once played.
		PoolEffect("pufFX", 3, pool);
		PoolEffect("efectoFirework", 2, pool).gameObject.AddComponent<FireworkFX>().colors = new Color[] { Color.red, Color.yellow, Color.white };
		PoolEffect("rayo_pet", 3, pool);
		PoolEffect("runes_party", 1, pool);
		PoolEffect("stars_party", 1, pool);

		EntityPool entityPool = EngineHost.NewObject("EntityPool").AddComponent<EntityPool>();
		entityPool.prefabs = pool.ToArray();
	}

	static T PoolEntity<T>(string name, int count, List<Entity> pool, string tag = null) where T : Entity
	{
		GameObject go = EngineHost.Prefab(name);
		if (tag != null) go.tag = tag;
		T e = go.AddComponent<T>();
		e.poolCount = count;
		// Only the pickups below are pulled by the magnet or the dash.
		e.magnetic = false;
		pool.Add(e);
		return e;
	}

	static GameObject PoolSoul(string name, int souls, int count, List<Entity> pool)
	{
		Soul s = PoolEntity<Soul>(name, count, pool);
		s.renderer = s.gameObject.AddComponent<SpriteRenderer>();
		s.sprite = Blank(name);
		s.spriteNavidad = Blank(name + "Navidad");
		s.souls = souls;
		s.magnetic = true;
		return s.gameObject;
	}

	/// <summary>An enemy's picture and its Christmas hat child, with the hat's place in each of the 3 frames.</summary>
	static GameObject EnemyHat(Entity enemy, out Vector3[] hatPositions)
	{
		enemy.gameObject.AddComponent<SpriteRenderer>();
		GameObject hat = EngineHost.Child(enemy.gameObject, "hat");
		hat.AddComponent<SpriteRenderer>();
		hat.SetActive(false);
		hatPositions = new Vector3[] { new Vector3(0f, 0.4f, 0f), new Vector3(0f, 0.42f, 0f), new Vector3(0f, 0.44f, 0f) };
		return hat;
	}

	static DestroyAfter PoolEffect(string name, int count, List<Entity> pool)
	{
		DestroyAfter fx = PoolEntity<DestroyAfter>(name, count, pool);
		Particles(fx.gameObject);
		return fx;
	}
	#endregion
}
