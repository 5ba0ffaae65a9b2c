using System.Collections.Generic;

/// <summary>
/// Record of one run, read by the missions. MissionManagement.MEvent counts the events through Add;
/// Control keeps the run values (points, souls, metros, ...) current while the run goes on, so a
/// preview from the pause screen sees them too.
/// </summary>
public class Session {
	/// <summary>
	/// The cast to int indexes events; the argument of each is 1, except KillEnemy (the
	/// Enemy.EnemyType as int) and PickPet (the pet id).
	/// </summary>
	public enum Events {CloudTraversed, KillBrick, KillEnemy, PickPet, PickPinata, PickPowerup}

	/// <summary>
	/// How many times each event happened this run, indexed by (int)Events.
	/// </summary>
	public int[] events = new int[6];

	/// <summary>
	/// Kills per enemy type, indexed by (int)Enemy.EnemyType (Demon, Elemental, Succubus, Gargoyle).
	/// </summary>
	public int[] kills = new int[4];

	/// <summary>
	/// Ids of the pets that joined this run, in order.
	/// </summary>
	public List<int> pets = new List<int>();

	public int points;
	public int souls;
	public int feathers;
	public float metros;
	/// <summary>
	/// Portals entered into a bonus level.
	/// </summary>
	public int portals;
	/// <summary>
	/// Revives taken (paid or free).
	/// </summary>
	public int savemes;
	/// <summary>
	/// A shield (bought or from a pet) took a hit.
	/// </summary>
	public bool shieldLost;
	/// <summary>
	/// The run ended burning: a second light hit while in danger.
	/// </summary>
	public bool greenFire;
	/// <summary>
	/// The character played, Home.character; its sin is the character's.
	/// </summary>
	public int character;

	public void Add(Events _event, int _value) {
		events[(int)_event]++;

		if(_event == Events.KillEnemy) {
			kills[_value]++;
		}
		else if(_event == Events.PickPet) {
			pets.Add(_value);
		}
	}
}
