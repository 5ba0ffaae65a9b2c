using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Landing screen with the selected character, its rune and its pet. It is the root of the back
/// stack: showing it clears the stack.
/// </summary>
public class Home : Section {

	// The saved choice ("selectedChar"), set by Stats.Initialize.
	public static PrefInt characterPref;

	// Character index 0..8 on show; 0 is the wrath character. It starts as the saved choice; a
	// locked character is only shown until it is bought.
	static int m_character = -1;
	public static int character {
		get{
			if(m_character < 0){
				m_character = characterPref.content;
			}
			return m_character;
		}
		set{
			m_character = value;
		}
	}

	// The owned character last chosen; a locked one on show goes back to it when home is left.
	public static int realcharacter;

	// Text colour of each character, indexed by character.
	public Color[] textColorsClear;

	public override void Show(){
		StoreGeneral.instance.general.Show();
		StoreGeneral.instance.general.ButtonsVisible(true);
		base.Show();
		StoreGeneral.instance.previousSection.Clear();
		StoreGeneral.instance.currentSection = this;
		Refresh();
	}

	public override void Hide(){
		base.Hide();
		if(!Stats.CharacterUnlocked(character)){
			character = realcharacter;
		}
	}

	/// <summary>
	/// A character was tapped: an owned one becomes the choice and is saved; a locked one is shown
	/// with its price (BuyCharacter buys it).
	/// </summary>
	public void SelectCharacter(int _index){
		Audio.instance.Play(Audio.Clips.Button);
		character = _index;
		if(Stats.CharacterUnlocked(_index)){
			realcharacter = _index;
			Stats.CharacterSelected();
		}
		Refresh();
	}

	/// <summary>
	/// Buys the locked character on show, in souls or runes (Stats.CharacterPrice); it becomes the
	/// choice and the item or skill it brings is shown. Nothing happens when the player is short.
	/// </summary>
	public void BuyCharacter(){
		if(Stats.CharacterUnlocked(character) || !Stats.BuyCharacter(character)){
			Audio.instance.Play(Audio.Clips.Button);
			return;
		}
		Audio.instance.Play(Audio.Clips.ButtonBuy);
		realcharacter = character;
		Stats.CharacterSelected();
		Refresh();
		GetItemPopup.lastPurchased = character;
		StoreGeneral.instance.getItem_C.Show();
	}

	/// <summary>
	/// The name of the character on show, and the buy button with its price while it is locked.
	/// </summary>
	void Refresh(){
		transform.Find("name").GetComponent<Text>().text = Localization.GetText(1 + character).ToUpper();
		bool locked = !Stats.CharacterUnlocked(character);
		transform.Find("buy_button").gameObject.SetActive(locked);
		if(locked){
			int price = Stats.CharacterPrice(character);
			transform.Find("buy_button/text").GetComponent<Text>().text = Mathf.Abs(price) + " " + Localization.GetText(price > 0 ? 12 : 386);
		}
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
		int affordable = 0;
		for(int i = 0; i < Stats.maxCharacters; i++){
			if(Stats.CharacterUnlocked(i)){
				continue;
			}
			int price = Stats.CharacterPrice(i);
			if((price > 0 && Stats.souls >= price) || (price <= 0 && Stats.feathers >= Mathf.Abs(price))){
				affordable++;
			}
		}
		return affordable;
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
	/// The character's rune was tapped: the layer the rune follows takes its next colour, once the
	/// colours are bought (the Colors product); before that, the tap offers them.
	/// </summary>
	public void OnMouseDownCollider(){
		Audio.instance.Play(Audio.Clips.Rune);
		if(!Stats.allColors){
			Purchases.Purchase(Purchases.Products.Colors);
			return;
		}
		ChangeColor(Texturizer.GetRuneLayer(character));
	}

	// Colours a layer can take (Texturizer's schemas hold 18 a layer).
	const int colorsPerLayer = 18;

	/// <summary>
	/// A layer (0..2) of the character on show takes the next of its colours: the choice is saved
	/// and the picture and the rune are drawn again.
	/// </summary>
	void ChangeColor(int _layer){
		int next = (Texturizer.instance.configs.prefs[character * 3 + _layer].content + 1) % colorsPerLayer;
		Texturizer.instance.SetConfig(character, _layer, next);
		Texturizer.instance.DoMain(character, true);
	}
}
