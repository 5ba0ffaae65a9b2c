using UnityEngine;

/// <summary>
/// Landing screen with the selected character, its rune and its pet. It is the root of the back
/// stack: showing it clears the stack.
/// </summary>
public class Home : Section {

	// The saved choice ("selectedChar"), set by Stats.Initialize.
	public static PrefInt characterPref;

	// Character index 0..8; 0 is the wrath character.
	public static int character {
		get{
			return characterPref.content;
		}
	}

	public static int realcharacter;

	// Text colour of each character, indexed by character.
	public Color[] textColorsClear;

	public override void Show(){
		StoreGeneral.instance.general.Show();
		StoreGeneral.instance.general.ButtonsVisible(true);
		base.Show();
		StoreGeneral.instance.previousSection.Clear();
		StoreGeneral.instance.currentSection = this;
	}

	/// <summary>
	/// "RRGGBB", no '#', for rich-text colour tags.
	/// </summary>
	public static string RGBToHex(Color _color){
		return ColorUtility.ToHtmlStringRGB(_color);
	}

	/// <summary>
	/// Locked characters the player can afford now (souls for a positive price, feathers for a
	/// negative one).
	/// </summary>
	public int Notifications(){
		int num = 0;
		for(int i = 0; i < Stats.maxCharacters; i++){
			if(Stats.CharacterUnlocked(i)){
				continue;
			}
			int price = Stats.CharacterPrice(i);
			if((price > 0 && Stats.souls >= price) || (price <= 0 && Stats.feathers >= Mathf.Abs(price))){
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// The pet on the home screen was tapped: the pets screen, or the offer to open pinatas when no
	/// pet is owned yet.
	/// </summary>
	public void PetSelector(int _index){
		Audio.instance.Play(Audio.Clips.Button);
		if(PetStats.GetPetCount() == 0){
			StoreGeneral.instance.nopets_C.Show();
			return;
		}
		Hide();
		StoreGeneral.instance.meemos_C.Show();
	}

	/// <summary>
	/// The character's rune was tapped.
	/// </summary>
	public void OnMouseDownCollider(){
		Audio.instance.Play(Audio.Clips.Rune);
	}
}
