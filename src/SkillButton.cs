/*
 * Upgrade-screen button for one skill. Poblate sets the index and reads two Skills.GetInfo views:
 * info for state and text, info2 for cost and currency. Each started button joins the static
 * skillButtons list, so Select and Buy can refresh all of them. RefreshMode shows buy and confirm
 * only for an available, unlocked skill. Confirm passes the index to SkillList.Buy, and Update
 * pulses the icon while UpgradeSection highlights this skill.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillButton : MonoBehaviour {
	public static List<SkillButton> skillButtons;
	public int index;
	public Skills.VisualInfo info;
	public Skills.VisualInfo info2;
	public Color[] textColors;
	GameObject buy;
	GameObject confirm;
	Transform avatar;

	public void Awake(){
		// Awake drops the static list, so the Start calls that follow rebuild it with this scene's
		// buttons.
		if(skillButtons != null) skillButtons = null;
		buy = transform.Find("buy").gameObject;
		confirm = transform.Find("confirm").gameObject;
	}

	public void Start(){
		if(skillButtons == null) skillButtons = new List<SkillButton>();
		skillButtons.Add(this);
		RefreshMode(true);
	}

	public void RefreshMode(bool force = false){
		if(!info.available || !info.unlocked){
			buy.SetActive(false);
			confirm.SetActive(false);
		} else {
			buy.SetActive(true);
			confirm.SetActive(true);
		}
	}

	public void Select(){
		foreach(SkillButton skillButton in skillButtons){
			skillButton.RefreshMode(true);
		}
	}

	public void Buy(){
		// Buying the highlighted skill clears the highlight.
		if(UpgradeSection.showSkill == index) UpgradeSection.showSkill = -1;
		foreach(SkillButton skillButton in skillButtons){
			skillButton.RefreshMode(true);
		}
		Audio.instance.Play(Audio.Clips.Button);
		// Affordability is checked against feathers or souls, depending on info2.feathers. If the
		// skill is affordable, the buy button is hidden and confirm is left visible.
		if(info2.feathers){
			if(Stats.feathers >= info2.cost){

				transform.Find("buy").gameObject.SetActive(false);
			} else {
			}
		} else {
			if(Stats.souls >= info2.cost){
				transform.Find("buy").gameObject.SetActive(false);
			}
		}
	}

	public void Confirm(){
		Audio.instance.Play(Audio.Clips.ButtonBuy);
		SkillList.instance.Buy(index);
	}

	void Update(){
		if(avatar == null) avatar = transform.Find( index.ToString() );
		// Same pulse as the other labels: the scale runs from 0.9 to 1.1 once per second.
		avatar.localScale = Vector3.one * (UpgradeSection.showSkill == index ? Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad*2, 1)) : 1f);
	}

	public void Poblate(int _index){
		index = _index;
		info = Skills.GetInfo( (Skills.Skill) index, false);
		info2 = Skills.GetInfo( (Skills.Skill) index, true);

		// If Awake has not cached the buttons yet, they are looked up here.
		if(buy == null){
			buy = transform.Find("buy").gameObject;
			confirm = transform.Find("confirm").gameObject;
		}

		Skills.VisualInfo i1 = info;
		Skills.VisualInfo i2 = info2;

		transform.Find("name").GetComponent<UnityEngine.UI.Text>().text = i1.title;
		// Price and currency icon come from info2: the rune icon when the cost is in feathers, the
		// star otherwise.
		transform.Find("buy/text").GetComponent<UnityEngine.UI.Text>().text = i2.cost.ToString();

		transform.Find("buy/rune").gameObject.SetActive(i2.feathers);
		transform.Find("buy/star").gameObject.SetActive(!i2.feathers);

		// A locked skill shows its description in the locked text, plus the unlock hint, and hides
		// the plain description.
		if(i1.unlocked){
			transform.Find("description").GetComponent<UnityEngine.UI.Text>().text = i1.description;
			transform.Find("description_locked").gameObject.SetActive(false);
			transform.Find("description_unlock").gameObject.SetActive(false);
			transform.Find("description").gameObject.SetActive(true);
		} else {
			transform.Find("description_locked").gameObject.SetActive(true);
			transform.Find("description_unlock").gameObject.SetActive(true);
			transform.Find("description").gameObject.SetActive(false);
			
			transform.Find("description_unlock").GetComponent<UnityEngine.UI.Text>().text = i1.unlockDescription;
			transform.Find("description_locked").GetComponent<UnityEngine.UI.Text>().text = i1.description;
		}

		transform.Find("name").GetComponent<UnityEngine.UI.Text>().color = textColors[ i1.unlocked ? 0 : 2 ];

		transform.Find(index.ToString()).gameObject.SetActive(true);

		if(i1.unlocked){
			// Seven token slots: token j is lit when j+1 is below the level or the skill is maxed,
			// so level 3 lights tokens 0 and 1.
			for(int j=0; j<7; j++){
				transform.Find("token"+j).GetComponent<UnityEngine.UI.Image>().enabled = j+1 < i1.lvl || i1.maxed;
				transform.Find("empty"+j).GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
		} else {
			for(int j=0; j<7; j++){
				transform.Find("token"+j).GetComponent<UnityEngine.UI.Image>().enabled = false;
				transform.Find("empty"+j).GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
		}

		RefreshMode(true);
	}
}
