/*
 * Section holding the options and rank buttons; it stores itself as the static instance in Awake.
 * Each button hides whatever section StoreGeneral currently shows, opens its target screen and
 * logs which entry point was used.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralSection : Section {
	
	public static GeneralSection instance;

	public Button options;
	public Button rank;

	void Awake(){
		instance = this;
	}
	
	public override void Show(){
		
		Show(true);
		
	}
	
	public void Show(bool _background){

		gameObject.SetActive(true);
	}
	
	// Buttons
	
	public void Options(){
		Section _last = StoreGeneral.instance.currentSection;

		Audio.instance.Play(Audio.Clips.Button);
		StoreGeneral.instance.currentSection.Hide();
		StoreGeneral.instance.options_C.Show();

		// _last was read before the switch. When it was the options or statistics screen, the
		// newest previousSection entry is removed. The list must not be empty here, because
		// RemoveAt(Count-1) throws on an empty list.
		if ( _last.GetComponent<OptionsSection>() != null || _last.GetComponent<Statistics>() != null ) {
			StoreGeneral.instance.previousSection.RemoveAt( StoreGeneral.instance.previousSection.Count-1 );
		}

		AnalyticsSS.InitFlowCase(AnalyticsSS.InitFlow.Options);
	}

	public void Stats(){
		Section _last = StoreGeneral.instance.currentSection;

		Audio.instance.Play(Audio.Clips.Button);
		StoreGeneral.instance.currentSection.Hide();
		StoreGeneral.instance.stats_C.Show();

		if ( _last.GetComponent<OptionsSection>() != null || _last.GetComponent<Statistics>() != null ) {
			StoreGeneral.instance.previousSection.RemoveAt( StoreGeneral.instance.previousSection.Count-1 );
		}

		AnalyticsSS.InitFlowCase(AnalyticsSS.InitFlow.Stats);
	}

	public void ButtonsVisible(bool _visible){
		options.gameObject.SetActive(_visible);
		rank.gameObject.SetActive(_visible);
    }
}
