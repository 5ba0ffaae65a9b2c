/*
 * Builds one row per boost from the label template, stacked at fifths of the container's height,
 * and fills each row through PowerupLabel.Poblate. Start registers the singleton and stretches the
 * container to fit. Restart can run again at any time: it reuses rows found by name and only
 * refreshes their contents.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupList : MonoBehaviour
{
  public GameObject label;
  public static PowerupList instance;
  private float margin = 10f;

  private void Start()
  {
    PowerupList.instance = this;
    // For example, a label offsetMin.y of -100 gives -500 - (50 - 1) = -549.
    float y = this.label.GetComponent<RectTransform>().offsetMin.y * 5f - (this.margin * 5f - 1f);
    this.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, y);
    this.Restart();
  }

  public void Restart()
  {
    for (int index = 0; index < BoostsStats.boostNum; ++index)
    {
      // Rows are created only when missing, so repeated Restart calls do not duplicate them.
      if (this.transform.Find("powerup" + index) == null)
      {
        GameObject row = Object.Instantiate<GameObject>(this.label);
        row.name = "powerup" + index;
        RectTransform rowRect = row.GetComponent<RectTransform>();
        rowRect.SetParent(this.transform);
        rowRect.localScale = Vector3.one;
        // Row i is anchored at 1 - i/5, so row 0 sits at the top and row 1 at 0.8. The 138 height
        // with a -69 offset centres each row on its anchor line.
        rowRect.anchorMax = new Vector2(0.967f, 1f - (float) index / 5f);
        rowRect.anchorMin = new Vector2(0.029f, 1f - (float) index / 5f);
        rowRect.offsetMin = new Vector2(0.0f, 0.0f);
        rowRect.offsetMax = new Vector2(0.0f, 138f);
        rowRect.anchoredPosition3D = new Vector3(0.0f, -69f, 0.0f);
      }
      this.transform.Find("powerup" + index).GetComponent<PowerupLabel>().Poblate((BoostsStats.Boost) index);
    }
  }
}
