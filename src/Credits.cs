/*
 * Credits screen. Showing it hides the general overlay, records that credits were seen and logs a
 * first-visit analytics event. The link buttons open pages whose addresses come from remote
 * config, and going back runs the credits achievement check.
 */
using UnityEngine;

public class Credits : Section {
	public override void Show(){
		
		base.Show();
		
		StoreGeneral.instance.general.Hide();
		
		Stats.checkedCredits = true;
		AnalyticsSS.DoEvent("firstcredits",		0f);
		
	}
	
	// Communication
	public void Twitter(){
		SocialSins.instance.NormalTwitter();
	}
	public void Facebook(){
		SocialSins.instance.NormalFacebook();
	}
	
	public const string twWebNova = "https://twitter.com/example_artist1";
	public void TwitterNova(){
		// GetString adds the game prefix to the key and returns the remote string only when that
		// prefixed key is listed in remote config; otherwise it returns the constant above.
		Application.OpenURL(ServerConfigs.GetString("twWebArtist1", twWebNova));
	}
	
	public const string twWebVallezo = "https://twitter.com/example_artist2";
	public void TwitterVallezo(){
		Application.OpenURL(ServerConfigs.GetString("twWebArtist2", twWebVallezo));
	}
	
	public const string platonicWeb = "http://www.studio.example";
	public void Web(){
		Application.OpenURL(ServerConfigs.GetString("platonicWeb", platonicWeb));
	}
	
	public const string sandpWeb = "http://www.partner.example/";
	public void WebSP(){
		Application.OpenURL(ServerConfigs.GetString("sandpWeb", sandpWeb));
    }
	
	public const string rubenWeb = "http://www.audio.example/";
	public void WebAudio(){
		Application.OpenURL(ServerConfigs.GetString("audioWeb", rubenWeb));
    }

	public override void Back(){
		base.Back();
		Achievements.CheckAnnounce( MissionManagement.Values.CheckedCredits );
	}
	
}
