/*
 * Store row for one boost. Poblate fills in the name, icon, description, equip check and use
 * button from BoostsStats, and appends a coloured unlock hint when the boost is locked. Use equips
 * an unlocked boost and refreshes the powerups section. Update pulses the icon while the section
 * highlights this boost, or flags it as unlocked but unequipped. Poblate must run before Update,
 * because Update finds the icon by the boost's number.
 */
using System;
using UnityEngine;

public class PowerupLabel : MonoBehaviour {
	GameObject useButton;
	BoostsStats.Boost boost;
	public Color[] textColors;
	Transform avatar;

	void Awake(){
		useButton = transform.Find("use").gameObject;
	}

	public void Use(){
		Audio.instance.Play(Audio.Clips.Button);
		if(BoostsStats.GetUnlocked(boost)){
			if(PowerupsSection.firstTimeUse) AnalyticsSS.DoEvent("firstTimeExtraStars");
			BoostsStats.Equip(boost);
			PowerupsSection.instance.Refresh();
			// Equipping the highlighted boost clears the highlight by setting showItem to -1.
			if(PowerupsSection.showItem == (int) boost) PowerupsSection.showItem = -1;
		}
	}

	public void Update(){
		if(avatar == null) avatar = transform.Find( ((int) boost).ToString() );
		bool showLikeNew = PowerupsSection.Parpadeo() && !BoostsStats.equip.Contains(boost) && BoostsStats.GetUnlocked(boost);
		// The pulse scale runs from 0.9 to 1.1. PingPong of twice the level time goes 0 to 1 and
		// back each second; at 0.25 s it gives 0.5, so the scale is 1.0.
		avatar.localScale = Vector3.one * (PowerupsSection.showItem == (int) boost || showLikeNew ? Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad*2, 1)) : 1f);
	}

	public void Poblate(BoostsStats.Boost _boost){
		boost = _boost;
		
		if(useButton == null) useButton = transform.Find("use").gameObject;

		transform.Find("name").GetComponent<UnityEngine.UI.Text>().text = BoostsStats.GetName(_boost);
		transform.Find( ((int) _boost).ToString() ).gameObject.SetActive(true);
		
		// The use button appears only for an unlocked boost that is not already equipped.
		useButton.SetActive(!BoostsStats.equip.Contains(_boost) && BoostsStats.GetUnlocked(_boost));
		
		// textColors entries 0 and 2 colour the name, and 1 and 3 colour the description; the
		// lower index is used when the boost is unlocked.
		transform.Find("name").GetComponent<UnityEngine.UI.Text>().color = textColors[BoostsStats.GetUnlocked(_boost) ? 0 : 2];
		string description = BoostsStats.GetDescription(_boost);
		Color textColor = textColors[BoostsStats.GetUnlocked(_boost) ? 1 : 3];
		description = "<color=#"+Home.RGBToHex(textColor)+">"+description+"</color>";
		transform.Find("check").gameObject.SetActive( BoostsStats.equip.Contains(boost));
		
		if(BoostsStats.GetUnlocked(_boost)){
		} else {
			string unlockedText = Localization.GetText(251);
			string characterName = Localization.GetText(BoostsStats.GetCharacter(_boost)+1).ToUpper();
			Color characterColor = StoreGeneral.instance.home.textColorsClear[BoostsStats.GetCharacter(_boost)];
			
			characterName = "<color=#"+Home.RGBToHex(characterColor)+">"+characterName+"</color>";
			
			// The character name, wrapped in its colour tag, fills the {0} slot of the unlock
			// text.
			unlockedText = unlockedText.Replace("{0}",characterName);
			
			description += "\n"+unlockedText;
		}
		
		transform.Find("description").GetComponent<UnityEngine.UI.Text>().text = description;
	}
}
