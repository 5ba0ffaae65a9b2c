/*
 * Runs the language picker shown on first launch. Check opens it only while no language is stored
 * (-1); otherwise it moves straight on to DevMessage.Check. Refresh redraws the popup's labels and
 * marks the chosen row. SetLanguage saves the choice and reloads localization. Continue commits
 * the choice, refreshes every LocalizedText, closes the popup and then runs the same
 * DevMessage.Check step.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguagePopup : Section
{
  public Color onColor;
  public Color offColor;

  public static void Check()
  {
    if (Options.language != -1)
    {
      DevMessage.Check();
    }
    else
    {
      // Index 0 is stored before showing, so the popup opens with a row already marked and
      // Continue has a language to commit.
      Options.language = 0;
      StoreGeneral.instance.languagepopup_C.Show();
    }
  }

  public override void Show()
  {
    base.Show();
    this.Refresh();
  }

  public void Refresh()
  {
    this.transform.Find("title").GetComponent<LocalizedText>().Refresh();
    this.transform.Find("description").GetComponent<LocalizedText>().Refresh();
    this.transform.Find("description").GetComponent<LocalizedText>().Refresh();
    this.transform.Find("continue_button/text").GetComponent<LocalizedText>().Refresh();
    // Rows are found by child names l0, l1 and so on, up to maxLanguages - 1, and each needs a
    // "title" Text and a "check" Image.
    for (int index = 0; index < Options.maxLanguages; ++index)
    {
      this.transform.Find("l" + index + "/title").GetComponent<Text>().color = index != Options.language ? this.offColor : this.onColor;
      this.transform.Find("l" + index + "/check").GetComponent<Image>().enabled = index == Options.language;
    }
  }

  public void SetLanguage(int _index)
  {
    Audio.instance.Play(Audio.Clips.Button, 1f, 0.0f);
    Options.language = _index;
    Options.Save();
    // Localization is rebuilt before Refresh so the popup's own labels come out in the newly
    // chosen language.
    Localization.Initialize();
    this.Refresh();
  }

  public void Continue()
  {
    this.SetLanguage(Options.language);
    // This reaches LocalizedText components outside the popup as well.
    LocalizedText.RefreshAll();
    this.Hide();
    AnalyticsSS.Event("Language:" + Options.language, 0.0f);
    DevMessage.Check();
  }
}
