/*
 * Offers a video before the piñata. The popup opens only when a video is available, and it hides
 * the store's piñata object while open. Continue and Video both log the choice to analytics, play
 * the click sound, close the popup and show the piñata again. Video then starts the video.
 */
using UnityEngine;

public class MagicPinataPopup : Section
{
  private Transform shine;
  private Transform buttonVideo;

  public override void Show()
  {
    // With no video available the popup is never shown, and the piñata stays visible.
    if (!Publi.videoDisponible)
      return;
    base.Show();
    if (StoreGeneral.instance.m_pinata == null || !StoreGeneral.instance.pinata_C.gameObject.activeSelf)
      return;
    StoreGeneral.instance.pinata_C.pinata.SetActive(false);
  }

  private void Update()
  {
    // A Fire1 or Fire3 press acts as Continue.
    if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3"))
      this.Continue();
    // The child transforms are looked up lazily on the first Update.
    if (this.shine == null)
    {
      this.shine = this.transform.Find("shine");
      this.buttonVideo = this.transform.Find("video");
    }
    this.shine.Rotate(new Vector3(0.0f, 0.0f, Time.deltaTime * 15f));
    // The scale swings between 0.9 and 1.1. PingPong of twice the elapsed time over 1 rises in 0.5
    // s and falls in 0.5 s, so each full pulse takes one second.
    this.buttonVideo.transform.localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));
  }

  public void Continue()
  {
    AnalyticsSS.MagicPinata(false);
    Audio.instance.Play(Audio.Clips.Button, 1f, 0.0f);
    this.Hide();
    StoreGeneral.instance.pinata_C.pinata.SetActive(true);
  }

  public void Video()
  {
    AnalyticsSS.MagicPinata(true);
    Audio.instance.Play(Audio.Clips.Button, 1f, 0.0f);
    this.Hide();
    StoreGeneral.instance.pinata_C.pinata.SetActive(true);
    Publi.VerVideo();
  }
}
