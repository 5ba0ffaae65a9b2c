/*
 * Follow row for one social network. Update works out whether the follow is done, pending, or
 * blocked offline, and rebuilds the label only when that state changes. Like starts that network's
 * follow flow through SocialSins when online.
 */
using UnityEngine;

public class SocialLabel : MonoBehaviour {
	public enum SocialNet {Facebook, Twitter};
	public SocialNet net;
	GameObject button;
	UnityEngine.UI.Text description;
	int lastState = -1;

	public void Like(){
		if(Application.internetReachability == NetworkReachability.NotReachable) return;
		
		if(net == SocialNet.Facebook) SocialSins.instance.TryFacebook();
		else SocialSins.instance.TryTwitter();
	}

	void Update(){
		int state = -1;//0 - done, 1 - to do, 2 - offline

		bool done = false;
		if(net == SocialNet.Facebook) done = Stats.doneFacebook;
		else done = Stats.doneTwitter;

		if(done) state = 0;
		else if(Application.internetReachability != NetworkReachability.NotReachable) state = 1;
		else state = 2;

		// lastState starts at -1, so the first Update always builds the label.
		if(state != lastState){
			if(button == null) button = transform.Find("temp").gameObject;
			// When offline, the button is hidden and clicking is disabled.
			button.SetActive(state != 2);
			GetComponent<UnityEngine.UI.Button>().enabled = state != 2;

			if(description == null) description = transform.Find("description").GetComponent<UnityEngine.UI.Text>();

			int key = 0;
			switch(state){
				case 0: key = 230; break;
				case 1: key = 224; break;
				case 2: key = 216; break;
			}

			description.text = Localization.GetText(key);

			// A finished follow replaces the localized text with the network handle.
			if(state == 0){
				description.text = net == SocialNet.Facebook ? "ExampleStudio" : "@ExampleStudio";
			}

			lastState = state;
		}
	}
}
