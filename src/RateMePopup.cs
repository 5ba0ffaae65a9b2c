/*
 * Drives the rate-the-game prompt. Check, called after results, opens it once per day at most, and
 * only if the player has not chosen never, has not already rated, and Results flagged gdoRate or
 * didGetPet; otherwise it passes on to GetPetPopup. lastDay and never are saved prefs, bound on
 * first use. Show records today's day and logs which entry point opened it. BackButton closes the
 * prompt, continues to GetPetPopup for the results path and clears every source flag.
 */
using UnityEngine;

public class RateMePopup : Section
{
  public static bool newPet = false;
  public static bool newLevel;
  private static PrefInt m_lastDay;
  private static PrefBool m_never;
  public RectTransform neverButton;
  private static bool results;
  private static bool results2;
  public static bool fromResults;
  public static bool fromLevel;
  public static bool fromOptions;

  public static int lastDay
  {
    get
    {
      // When the stored day is unset (negative), it is replaced with today. As a result, DayCheck
      // stays false on that first day and the prompt waits until the day changes.
      if (RateMePopup.m_lastDay == null)
      {
        RateMePopup.m_lastDay = SaveCentral.GetPref("rate_lastday") as PrefInt;
        if (RateMePopup.m_lastDay.content < 0)
        {
          int today = DailyRewardStats.GetToday();
          SaveCentral.SetInt("rate_lastday", today, false);
          RateMePopup.m_lastDay.SetValue(today, false);
        }
      }
      return RateMePopup.m_lastDay.content;
    }
    set
    {
      if (RateMePopup.m_lastDay == null)
      {
        RateMePopup.m_lastDay = SaveCentral.GetPref("rate_lastday") as PrefInt;
        if (RateMePopup.m_lastDay.content < 0)
        {
          int today = DailyRewardStats.GetToday();
          SaveCentral.SetInt("rate_lastday", today, false);
          RateMePopup.m_lastDay.SetValue(today, false);
        }
      }
      RateMePopup.m_lastDay.SetValue(value, false);
    }
  }

  public static bool never
  {
    get
    {
      // Bound on first read. The setter relies on this binding already being in place.
      if (RateMePopup.m_never == null)
        RateMePopup.m_never = SaveCentral.GetPref("rate_never") as PrefBool;
      return RateMePopup.m_never.content;
    }
    set
    {
      RateMePopup.m_never.SetValue(value, false);
    }
  }

  public static bool DayCheck()
  {
    // This is true whenever the prompt was last shown on a different day from today.
    return RateMePopup.lastDay != DailyRewardStats.GetToday();
  }

  public static void Check()
  {
    if (!RateMePopup.never && !Stats.alreadyRated && RateMePopup.DayCheck() && (Results.gdoRate || Results.didGetPet))
    {
      RateMePopup.results = true;
      StoreGeneral.instance.rateme_C.Show();
      // The triggers are consumed, so the same results do not prompt again.
      Results.gdoRate = false;
      Results.didGetPet = false;
    }
    else
      GetPetPopup.Check();
    // Both flags are cleared on either path.
    RateMePopup.newPet = false;
    RateMePopup.newLevel = false;
  }

  public override void Show()
  {
    base.Show();
    // Today's day is stamped so Check will not reopen the prompt on the same day.
    RateMePopup.lastDay = DailyRewardStats.GetToday();
    // The x position follows the aspect ratio: 0.5625 gives -230, 0.75 gives -322.5, and values
    // outside that range clamp to the ends. For example, 0.65625 gives -276.25.
    this.neverButton.transform.localPosition = new Vector3(Mathf.Lerp(-230f, -322.5f, Mathf.InverseLerp(0.5625f, 0.75f, Camera.main.aspect)), this.neverButton.transform.localPosition.y, this.neverButton.transform.localPosition.z);
    // The never button appears only when Check opened the prompt.
    this.neverButton.gameObject.SetActive(RateMePopup.results);
    AnalyticsSS.DoEvent("Rates:shown", 0.0f);
    // fromResults and results log the same event name.
    if (RateMePopup.fromResults)
      AnalyticsSS.DoEvent("Rates:Shown:resultsrate", 0.0f);
    if (RateMePopup.results)
      AnalyticsSS.DoEvent("Rates:Shown:resultsrate", 0.0f);
    if (RateMePopup.results2)
      AnalyticsSS.DoEvent("Rates:Shown:popuprate", 0.0f);
    if (RateMePopup.fromLevel)
      AnalyticsSS.DoEvent("Rates:Shown:newlevelrate", 0.0f);
    if (!RateMePopup.fromOptions)
      return;
    AnalyticsSS.DoEvent("Rates:Shown:optionsrate", 0.0f);
  }

  public void BackButton()
  {
    this.Hide();
    // Only the results path continues to GetPetPopup. Other sources simply close.
    if (RateMePopup.results)
      GetPetPopup.Check();
    RateMePopup.results = false;
    RateMePopup.results2 = false;
    RateMePopup.fromResults = false;
    RateMePopup.fromLevel = false;
    RateMePopup.fromOptions = false;
  }

  public void Never()
  {
    // The close flow, including GetPetPopup, runs first, and then the choice is saved so that
    // Check stops prompting.
    this.BackButton();
    RateMePopup.never = true;
    AnalyticsSS.DoEvent("Rates:hitnever", 0.0f);
  }

  public void TwitterNova()
  {
    // The link comes from server config, with a built-in fallback.
    Application.OpenURL(ServerConfigs.GetString("twWebNova", "https://twitter.com/example_artist_one"));
  }

  public void TwitterVallezo()
  {
    Application.OpenURL(ServerConfigs.GetString("twWebVallezo", "https://twitter.com/example_artist_two"));
  }

  public void Rate()
  {
    if (RateMePopup.fromResults)
      AnalyticsSS.DoEvent("Rates:resultsrate", 0.0f);
    if (RateMePopup.results)
      AnalyticsSS.DoEvent("Rates:resultsrate", 0.0f);
    if (RateMePopup.results2)
      AnalyticsSS.DoEvent("Rates:popuprate", 0.0f);
    if (RateMePopup.fromLevel)
      AnalyticsSS.DoEvent("Rates:newlevelrate", 0.0f);
    if (RateMePopup.fromOptions)
      AnalyticsSS.DoEvent("Rates:optionsrate", 0.0f);
    // The analytics events are logged before rating opens, and BackButton then resets the flags.
    SocialSins.instance.Rate();
    this.BackButton();
  }
}
