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
    // Same sizing as SkillList, for 5 boost rows.
    float y = this.label.GetComponent<RectTransform>().offsetMin.y * 5f - (this.margin * 5f - 1f);
    this.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, y);
    this.Restart();
  }

  /// <summary>
  /// Creates any missing powerup0..powerup4 rows; the row index is cast straight to
  /// BoostsStats.Boost.
  /// </summary>
  public void Restart()
  {
    for (int index = 0; index < 5; ++index)
    {
      if ((Object) this.transform.Find("powerup" + (object) index) == (Object) null)
      {
        GameObject gameObject = Object.Instantiate<GameObject>(this.label);
        gameObject.name = "powerup" + (object) index;
        RectTransform component = gameObject.GetComponent<RectTransform>();
        component.SetParent(this.transform);
        component.localScale = Vector3.one;
        component.anchorMax = new Vector2(0.967f, 1f - (float) index / 5f);
        component.anchorMin = new Vector2(0.029f, 1f - (float) index / 5f);
        component.offsetMin = new Vector2(0.0f, 0.0f);
        component.offsetMax = new Vector2(0.0f, 138f);
        component.anchoredPosition3D = new Vector3(0.0f, -69f, 0.0f);
      }
      this.transform.Find("powerup" + (object) index).GetComponent<PowerupLabel>().Poblate((BoostsStats.Boost) index);
    }
  }
}
