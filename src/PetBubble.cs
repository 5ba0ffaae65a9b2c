/*
 * Collectible that carries a randomly chosen pet. The pet is chosen once per enable from
 * Pet.GetPossiblePets and chosen again while the bubble is unpicked if that pet stops being
 * possible. Touching the bubble (player or pet) instantiates the pet prefab with that choice
 * preferred. The static present flag is set while a bubble is enabled, so Box stops offering more
 * bubbles.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetBubble : Entity {
    public GameObject pet;

    bool chosen;
    bool picked;
    int currentPet = -1;
    public static bool present = false;
    
	public override void OnEnablet()
    {
        picked = false;
		base.OnEnablet();

        // chosen survives until OnDisablet, so re-enabling without a disable keeps the same pet.
        if(!chosen) {
            ChoosePet();
            chosen = true;
        }
        present = true;
    }

    public override void OnDisablet()
    {
        base.OnDisablet();

        chosen = false;
        present = false;
    }

    void ChoosePet() {
        List<int> possible = Pet.GetPossiblePets();

        // With no possible pet, the bubble pops straight away.
        if(possible.Count == 0) {
            PickFX.Make(transform.position);
            EntityPool.Despawn(this);
            return;
        }

        currentPet =  possible[Random.Range(0, possible.Count)];

        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = StoreGeneral.instance.pets[currentPet];
        // This offsets the child by the sprite pivot's distance from the rect centre, in units,
        // divided by the bubble's scale. A pivot x of 40 with a width of 100 at 100 px per unit
        // gives -0.1 before scaling.
        transform.GetChild(0).localPosition = new Vector3(
            (StoreGeneral.instance.pets[currentPet].pivot.x - StoreGeneral.instance.pets[currentPet].rect.width * .5f) / StoreGeneral.instance.pets[currentPet].pixelsPerUnit,
            (StoreGeneral.instance.pets[currentPet].pivot.y - StoreGeneral.instance.pets[currentPet].rect.height * .5f) / StoreGeneral.instance.pets[currentPet].pixelsPerUnit,
            0) / transform.localScale.x;
    }

    public override void GameUpdate(float _delta)
    {
        if (!picked && !Pet.GetPossiblePets().Contains(currentPet))
        {
            ChoosePet();
        }
    }

    public override void CheckCollision() {
        if(doCarry) return;

        Vector3 res = ClosestPoint();

        bool petsAffected = false;

        // A pet counts when its rect contains this bubble's point nearest to that pet.
        for(int i = 0 ; i < Pet.pets.Count ; i++) {
            petsAffected = petsAffected || Pet.pets[i].GetRect().Contains(ClosestPoint(Pet.pets[i].transform.position));
        }

        if(Control.instance.GetPickRect().Contains(res) || petsAffected) {
            picked = true;
            Audio.instance.Play(Audio.Clips.Prize, 1, transform.position.x / Control.limit);
            GameObject petObj = Instantiate(pet, transform.position, Quaternion.identity);
            petObj.GetComponent<Pet>().prefered = currentPet;
            PickFX.Make(transform.position);
            EntityPool.Despawn(this);
        }
        
	}
}
