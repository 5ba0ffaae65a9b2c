/*
 * Picks what a box turns into and spawns it when the player or a pet touches the box. Each GetA*
 * method builds a table of names with weights that add up to 1 and walks it with one random draw.
 * The matching GetContent* wrapper draws again while the result is "petBubble" and another pet
 * bubble is not allowed. OnEnablet stores a draw in res. Spawn draws a fresh name for the spawned
 * entity and uses res only to choose its x position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Box : Entity {
    public string res;
    public GameObject pet;

    /// <summary>
    /// Weighted pick over enemies, soul bubbles, powers, utilities and the rare pinata; the weights
    /// add up to 1.0.
    /// </summary>
    public static string GetAContent() {
        Dictionary<string, float> probs = new Dictionary<string, float>();

        //enemigos
		probs.Add("mummy", 0.10f);
		probs.Add("gargoyle", 0.10f);
		probs.Add("succubus", 0.10f);
		probs.Add("elemental", 0.10f);


        //soulbubbles
        probs.Add("bubbleSoulPurple", 0.10f);
        probs.Add("bubbleSoulRed", 0.10f);

        //power
        probs.Add("magnet", 0.10f);
        probs.Add("wing", 0.10f);
        probs.Add("thunder", 0.10f);

        //utility
        probs.Add("petBubble", 0.05f);
        probs.Add("feather", 0.03f);

        //rare
		probs.Add("pinataingame", 0.02f);

        // Cumulative roulette: the first key whose running total exceeds rnd wins, and later keys
        // are ignored once eLeg is set. If entries are visited in the order added and rnd = 0.45,
        // the totals run .1, .2, .3, .4, .5, so "bubbleSoulPurple" wins. If rnd is not below the
        // final total, the empty string is returned.
        float acum = 0;
        float rnd = Random.value;
        string eLeg = string.Empty;
        foreach(var i in probs) {
            acum += i.Value;
            if(rnd < acum && eLeg == string.Empty)
                eLeg = i.Key;
        }
        return eLeg;
    }
    /// <summary>
    /// bubblePet is true when any entry of PetStats.ingamePets equals 23; it selects which weight
    /// table is used.
    /// </summary>
    public static string GetAContentNoEnemies() {
		bool bubblePet = false;
		for(int i = 0 ; i < PetStats.ingamePets.Count ; i++) {
			bubblePet = bubblePet || PetStats.ingamePets[i] == 23;
		}

        Dictionary<string, float> probs = new Dictionary<string, float>();

		// Both branches add up to 1.0. This branch moves weight from the rare entry onto the three
		// powers (0.16 each).
		if(bubblePet) {
	        //soulbubbles
	        probs.Add("bubbleSoulPurple", 0.15f);
	        probs.Add("bubbleSoulRed", 0.15f);

	        //power
	        probs.Add("magnet", 0.16f);
	        probs.Add("wing", 0.16f);
	        probs.Add("thunder", 0.16f);

	        //utility
	        probs.Add("petBubble", 0.15f);
	        probs.Add("feather", 0.05f);

	        //rare
			probs.Add("pinataingame", 0.02f);
		}
		else {
	        //soulbubbles
	        probs.Add("bubbleSoulPurple", 0.15f);
	        probs.Add("bubbleSoulRed", 0.15f);

	        //power
	        probs.Add("magnet", 0.15f);
	        probs.Add("wing", 0.15f);
	        probs.Add("thunder", 0.15f);

	        //utility
	        probs.Add("petBubble", 0.15f);
	        probs.Add("feather", 0.05f);

	        //rare
			probs.Add("pinataingame", 0.05f);
		}

        float acum = 0;
        float rnd = Random.value;
        string eLeg = string.Empty;
        foreach(var i in probs) {
            acum += i.Value;
            if(rnd < acum && eLeg == string.Empty)
                eLeg = i.Key;
        }
        return eLeg;
    }
    /// <summary>
    /// Soul bubbles get 60% of the weight here, against 20% in GetAContent.
    /// </summary>
    public static string GetAContentPolymorph() {
        Dictionary<string, float> probs = new Dictionary<string, float>();

        //soulbubbles
        probs.Add("bubbleSoulPurple", 0.30f);
        probs.Add("bubbleSoulRed", 0.30f);

        //power
        probs.Add("magnet", 0.10f);
        probs.Add("thunder", 0.10f);
        probs.Add("wing", 0.10f);

        //utility
        probs.Add("petBubble", 0.05f);
        probs.Add("feather", 0.03f);

        //rare
		probs.Add("pinataingame", 0.02f);

        float acum = 0;
        float rnd = Random.value;
        string eLeg = string.Empty;
        foreach(var i in probs) {
            acum += i.Value;
            if(rnd < acum && eLeg == string.Empty)
                eLeg = i.Key;
        }
        return eLeg;
    }

    public override void OnEnablet()
    {
        base.OnEnablet();
        // A 2% chance replaces the first draw with the pinata.
        res = GetContent();
		if(Random.value < .02f) {
			res = "pinataingame"; 
		}
		// When StoreGeneral.inGame is set, res is drawn again, which discards both the first draw
		// and any pinata override.
		if(StoreGeneral.inGame) //hardreset.
			res = GetContent();
    }

    public static string GetContent() {
        string ret = string.Empty;
        // A pet bubble is blocked when there are already 3 pets, when every available pet is
        // already out, when none are available, or when a PetBubble is currently active.
        int availablePets = PetStats.GetAvailablePets().Length;
        bool blockPet = Pet.pets.Count >= 3
            || Pet.pets.Count >= availablePets
            || availablePets == 0
            || PetBubble.present;
        // Each pass uses the enemy-free table when PetStats.GetLucky(-2) is true, and the full
        // table otherwise. A blocked "petBubble" result is redrawn until something else comes up.
        do {
            ret = (PetStats.GetLucky(-2) ? GetContentNoEnemies() : GetAContent());
        } while(ret == "petBubble" && blockPet);
        return ret;
    }
    public static string GetContentNoEnemies() {
        string ret = string.Empty;
        int availablePets = PetStats.GetAvailablePets().Length;
        bool blockPet = Pet.pets.Count >= 3
            || Pet.pets.Count >= availablePets
            || availablePets == 0
            || PetBubble.present;
        do {
            ret = GetAContentNoEnemies();
        } while(ret == "petBubble" && blockPet);
        return ret;
    }
    public static string GetContentPolymorph() {
        string ret = string.Empty;
        int availablePets = PetStats.GetAvailablePets().Length;
        bool blockPet = Pet.pets.Count >= 3
            || Pet.pets.Count >= availablePets
            || availablePets == 0
            || PetBubble.present;
        do {
            ret = GetAContentPolymorph();
        } while(ret == "petBubble" && blockPet);
        return ret;
    }

    /// <summary>
    /// The spawned entity's class is a new GetContent draw, not res.
    /// </summary>
    public void Spawn() {

        string clase = GetContent();
        var n = EntityPool.Spawn(clase, transform.position);
        // Random.Range(0, 3) on ints yields lane 0, 1 or 2. Lane x is forced to 0 when res is a
        // demon or golden soul.
        float pos = Flow.GetPos(Random.Range(0, 3));
        if(res == "demonsoul" || res == "goldensoul") pos = 0;


        // The new entity is carried to height 4.3 at the chosen x.
        n.GetComponent<Entity>().Carry(new Vector3(pos, 4.3f, 0));
    }

    /// <summary>
    /// Opens when the player's pick rect or any pet's rect contains the point of the box nearest to
    /// it. Spawn runs before Despawn because it reads this box's position.
    /// </summary>
    public override void CheckCollision() {
        if(doCarry) return;

        Vector3 pos = ClosestPoint();

        bool petsAffected = false;

        for(int i = 0 ; i < Pet.pets.Count ; i++) {
            petsAffected = petsAffected || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position));
        }

        if(Control.instance.GetPickRect().Contains(pos) || petsAffected) {
            Audio.instance.Play(Audio.Clips.Powerup, 1, 0);
            Spawn();
            EntityPool.Despawn(this);
        }
    }
}
