/*
 * Rewarded-video button whose child objects are found lazily. Refresh shows the remaining rune
 * video count and shows the button only when a video is available and the count is above zero.
 * SeeVideo hides the button and calls Publi.VerVideo.
 */
using UnityEngine;


public class VideoLabel : MonoBehaviour {
	public static VideoLabel instance;

	GameObject m_videoButton;
	GameObject videoButton {
		get{
			if(m_videoButton == null) m_videoButton = transform.Find("video_button").gameObject;
			return m_videoButton;
		}
		set{}
	}

	UnityEngine.UI.Text m_videoNotification;
	UnityEngine.UI.Text videoNotification {
		get{
			if(m_videoNotification == null) m_videoNotification = transform.Find("video_button/notification/text").GetComponent<UnityEngine.UI.Text>();
			return m_videoNotification;
		}
		set{}
	}

	bool ready;
	float lastTime;

	public void SeeVideo(){
		lastTime = Time.timeSinceLevelLoad;
		videoButton.SetActive(false);

		ready = false;
		Publi.VerVideo();
	}

	public void Start(){
		instance = this;
		Refresh();
	}

	public void Update(){
		// Refresh resets lastTime, so this block runs at most once every five seconds.
		if(Time.timeSinceLevelLoad - lastTime > 5){
			if(!ready && Publi.videoDisponible){
				ready = true;
				Refresh();
			}
			Refresh();
		}
	}

	public void Refresh(){
		lastTime = Time.timeSinceLevelLoad;

		videoNotification.text = Publi.runeVideos.ToString();

		videoButton.SetActive( Publi.videoDisponible && Publi.runeVideos > 0 );
	}
}
