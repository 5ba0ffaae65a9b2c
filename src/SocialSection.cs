/*
 * Section whose buttons open external pages. Each address is read from ServerConfigs, with a
 * built-in address passed as the default.
 */
using UnityEngine;

public class SocialSection : Section {

	public void GoWeb(){
		Application.OpenURL(ServerConfigs.GetString("platonicWeb", "http://www.examplestudio.example"));
	}

	public void GoWebArt(){
		Application.OpenURL(ServerConfigs.GetString("sandpWeb", "http://www.artstudio.example/"));
	}

	public void GoWebSound(){
		Application.OpenURL(ServerConfigs.GetString("soundWeb", "http://www.soundartist.example/"));
	}

	public void Rate(){
		Application.OpenURL(ServerConfigs.GetString("rateUrl", "https://play.google.com/store/apps/details?id=com.examplestudio.sweetsins"));
	}
}
