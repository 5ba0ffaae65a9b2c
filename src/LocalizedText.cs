/*
 * Fills the Text on the same object with the localized string for id. The string can be
 * capitalized or uppercased, and suffix is appended. Each instance adds itself to a shared static
 * list in Start, so that RefreshAll can redraw every label after a language change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
  public int id;
  public bool upperCase;
  public bool capitalized;
  public bool capitalizedSP;
  public int capitalizedSize = 130;
  public string suffix = string.Empty;
  public bool special;
  public static List<LocalizedText> all;

  private void Start()
  {
    this.Refresh();
    if (LocalizedText.all == null)
      LocalizedText.all = new List<LocalizedText>();
    LocalizedText.all.Add(this);
  }

  public void Refresh()
  {
    // An id of 0 or below leaves the authored text untouched.
    if (this.id <= 0)
      return;
    string localized = !this.capitalized ? Localization.GetText(this.id, false) : Localization.GetCapitalized(this.id, this.capitalizedSize, this.capitalizedSP);
    // Uppercasing runs after capitalization, so it overrides it.
    if (this.upperCase)
      localized = localized.ToUpper();
    this.GetComponent<Text>().text = localized + this.suffix;
  }

  public static void RefreshAll()
  {
    // The loop walks backwards so that RemoveAt on destroyed entries does not skip the next item.
    // Destroyed Unity objects compare equal to null.
    for (int index = LocalizedText.all.Count - 1; index >= 0; --index)
    {
      if (LocalizedText.all[index] != null)
        LocalizedText.all[index].Refresh();
      else
        LocalizedText.all.RemoveAt(index);
    }
  }
}
