using UnityEngine;

/// <summary>
/// Lays the run out in rows over the three lanes: obstacles and enemies, soul streaks, boxes,
/// feathers, power-ups and portals, all taken from EntityPool by prefab name. Control ticks it;
/// during the tutorial the Tutorial drives it instead.
/// </summary>
public class Flow : MonoBehaviour {
	public static Flow instance;

	#region Table
	// Pool names (the prefab names given to EntityPool).
	public const string brick = "brick";
	public const string soul = "soul";
	public const string box = "box";
	public const string feather = "feather";
	public const string portal = "portal";
	public const string recordBar = "recordbar";
	public const string miniCombo = "minicombo";
	const string chain = "brickRotate";

	// Obstacles and the distance in metres from which each may appear; brick is listed twice to
	// come up twice as often.
	static readonly string[] obstacles = {brick, "megabrick", "mummy", brick, "brickSpring", "gargoyle", "megabrickSpring", "succubus", chain, "elemental"};
	static readonly float[] obstacleFrom = {0f, 0f, 0f, 0f, 1500f, 2000f, 3000f, 4000f, 5000f, 6000f};
	static readonly string[] powerups = {"magnet", "wing", "thunder"};
	static readonly string[] bubbles = {"bubbleSoulPurple", "bubbleSoulRed"};

	// Rows are laid above the screen, one per rowTime of the spawn clock (6 units apart).
	public const float topY = 14f;
	const float rowTime = 1f;
	const float rowSpacing = 6f;
	const float tutorialSoulsTime = 2f;
	const float soulGap = 1f;
	// The bonus level is laid as close as the souls of a streak, so every lane is a line of souls.
	const float bonusRowTime = rowTime * soulGap / rowSpacing;
	const int minStreak = 4, maxStreak = 9;
	const int tutorialStreak = 5;
	const float streakChance = 0.35f;
	const float doubleChance = 0.3f, doubleFrom = 1000f;
	const float wallChance = 0.15f, wallFrom = 500f;
	const float boxChance = 0.05f;
	const float featherChance = 0.01f;
	// Share of bonus lanes holding a soul and a soul bubble; a special bonus has more bubbles.
	const float bonusSoulChance = 0.6f;
	const float bubbleChance = 0.1f, specialBubbleChance = 0.3f;
	#endregion

	public int current = 1;
	public int prev = 1;
	public int change;
	/// <summary>
	/// Rows that still meet the soul streak being laid in streakLane.
	/// </summary>
	public int streak;
	/// <summary>
	/// Rows laid without anything in them since the last filled one.
	/// </summary>
	public int space;
	public bool special;

	int streakLane;
	float nextRow;
	float nextTutorialSouls;
	float nextPowerup;
	bool ending;

	void Awake() {
		instance = this;
	}

	public static float GetPos(int _lane) {
		return (_lane - 1) * Control.limit * 2f / 3f;
	}

	float Clock(float _delta) {
		return _delta * Control.speedMult * Control.speedProp * Control.globalMult;
	}

	public void Restart() {
		current = prev = 1;
		change = 0;
		nextPowerup = Skills.GetPowerupDistance();
		Clear();
	}

	/// <summary>
	/// Forgets the rows on screen, after the scene is cleared.
	/// </summary>
	public void Clear() {
		streak = 0;
		space = 0;
		nextRow = rowTime;
		ending = false;
	}

	/// <summary>
	/// The normal levels: one row per rowTime; no obstacle while Control.peaceTime lasts.
	/// </summary>
	public void Tick(float _delta) {
		nextRow -= Clock(_delta);
		if(nextRow > 0f) return;
		nextRow = rowTime;

		string[] row = new string[3];

		if(streak == 0 && Random.value < streakChance) {
			SoulStreak(Random.Range(0, 3), Random.Range(minStreak, maxStreak + 1));
		}

		bool hazards = Control.instance.peaceTime <= 0f && space > 0;
		if(hazards && streak == 0 && space > 1 && LevelSystem.instance.metros >= wallFrom && Random.value < wallChance) {
			DoWall();
			return;
		}

		if(hazards) {
			// Two obstacles only when no streak takes a lane, so a lane always stays open.
			int count = (streak == 0 && LevelSystem.instance.metros >= doubleFrom && Random.value < doubleChance) ? 2 : 1;
			for(int i = 0; i < count; i++) {
				int lane = FreeLane(row);
				string o = Obstacle();
				if(o == chain) {
					row = new string[3];
					row[lane] = o;
					break;
				}
				row[lane] = o;
			}
		}
		else if(Random.value < boxChance) {
			row[FreeLane(row)] = box;
		}
		else if(Random.value < featherChance) {
			row[FreeLane(row)] = feather;
		}

		if(LevelSystem.instance.metros >= nextPowerup) {
			nextPowerup = LevelSystem.instance.metros + Skills.GetPowerupDistance();
			row[FreeLane(row)] = powerups[Random.Range(0, powerups.Length)];
		}

		SpawnWave(row);
	}

	string Obstacle() {
		int unlocked = 0;
		while(unlocked < obstacles.Length && LevelSystem.instance.metros >= obstacleFrom[unlocked]) unlocked++;
		return obstacles[Random.Range(0, unlocked)];
	}

	/// <summary>
	/// A random empty lane outside the soul streak; the row keeps at least one lane free.
	/// </summary>
	int FreeLane(string[] _row) {
		int lane;
		do {
			lane = Random.Range(0, 3);
		} while(!string.IsNullOrEmpty(_row[lane]) || (streak > 0 && lane == streakLane));
		return lane;
	}

	/// <summary>
	/// Spawns one row above the screen; an empty or null name leaves its lane empty.
	/// </summary>
	public void SpawnWave(string[] _row) {
		bool filled = false;
		for(int i = 0; i < _row.Length; i++) {
			if(!string.IsNullOrEmpty(_row[i])) {
				EntityPool.Spawn(_row[i], new Vector3(GetPos(i), topY, 0f));
				filled = true;
			}
		}
		Row(filled);
	}

	void Row(bool _filled) {
		if(streak > 0) streak--;
		space = _filled ? 0 : space + 1;
	}

	/// <summary>
	/// A brick in every lane, breaking together (150 points).
	/// </summary>
	public void DoWall() {
		Entity[] bricks = new Entity[3];
		for(int i = 0; i < 3; i++) {
			bricks[i] = EntityPool.Spawn(brick, new Vector3(GetPos(i), topY, 0f));
		}
		new BrickHive(bricks);
		Row(true);
	}

	/// <summary>
	/// A line of souls in one lane, paying a bonus of its length when all are picked.
	/// </summary>
	void SoulStreak(int _lane, int _length) {
		Streak s = new Streak(_length);
		for(int i = 0; i < _length; i++) {
			Soul e = EntityPool.Spawn(soul, new Vector3(GetPos(_lane), topY + i * soulGap, 0f)) as Soul;
			e.streak = s;
		}
		streakLane = _lane;
		streak = Mathf.CeilToInt(_length * soulGap / rowSpacing) + 1;
	}

	/// <summary>
	/// Lays a streak of tutorial souls when its clock allows; true on the frame it does.
	/// </summary>
	public bool TutorialSouls() {
		nextTutorialSouls -= Clock(Time.deltaTime);
		if(nextTutorialSouls > 0f) return false;

		nextTutorialSouls = tutorialSoulsTime;
		SoulStreak(Random.Range(0, 3), tutorialStreak);
		return true;
	}

	/// <summary>
	/// The bonus level: rows of souls and soul bubbles, no obstacles, until EndLevel.
	/// </summary>
	public void HandleBonus(float _delta) {
		if(!LevelSystem.instance.onBonus || ending) return;

		nextRow -= Clock(_delta);
		if(nextRow > 0f) return;
		nextRow = bonusRowTime;

		float bubble = special ? specialBubbleChance : bubbleChance;
		string[] row = new string[3];
		for(int i = 0; i < 3; i++) {
			float r = Random.value;
			if(r < bubble) row[i] = bubbles[Random.Range(0, bubbles.Length)];
			else if(r < bonusSoulChance) row[i] = soul;
		}
		SpawnWave(row);
	}

	public bool PortalPresent() {
		foreach(Entity e in EntityPool.activeEntities) {
			if(e is Portal) return true;
		}
		return false;
	}

	public void SpawnPortal() {
		EntityPool.Spawn(portal, new Vector3(0f, topY, 0f));
	}

	/// <summary>
	/// Ends the bonus level: no more rows, and a portal leads out of it.
	/// </summary>
	public void EndLevel() {
		if(ending) return;
		ending = true;
		SpawnPortal();
	}
}
