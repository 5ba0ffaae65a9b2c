using UnityEngine;
using UnityEngine.UI;

public class SkillList : MonoBehaviour
{
  public GameObject skill;
  public Sprite[] icons;
  public static SkillList instance;
  private float margin = 10f;

  private void Start()
  {
    SkillList.instance = this;
    // Sizes the list to hold 12 rows of the template height minus margins.
    float y = this.skill.GetComponent<RectTransform>().offsetMin.y * 12f - (this.margin * 12f - 1f);
    this.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, y);
    this.Restart();
  }

  public void Buy(int _id)
  {
    if (!Skills.Buy((Skills.Skill) _id))
      return;
    this.Restart();
  }

  /// <summary>
  /// Creates any missing skill0..skill11 rows, each taking 1/12 of the height from the top, then
  /// refills all of them. Calling it again reuses the existing rows.
  /// </summary>
  public void Restart()
  {
    for (int index = 0; index < 12; ++index)
    {
      if ((Object) this.transform.Find("skill" + (object) index) == (Object) null)
      {
        GameObject gameObject = Object.Instantiate<GameObject>(this.skill);
        gameObject.name = "skill" + (object) index;
        RectTransform component = gameObject.GetComponent<RectTransform>();
        component.SetParent(this.transform);
        component.localScale = Vector3.one;
        component.anchorMax = new Vector2(0.96839f, 1f - (float) index / 12f);
        component.anchorMin = new Vector2(0.031f, 1f - (float) index / 12f);
        component.offsetMin = new Vector2(0.0f, 0.0f);
        component.offsetMax = new Vector2(0.0f, 138f);
        component.anchoredPosition3D = new Vector3(0.0f, -69f, 0.0f);
      }
      this.transform.Find("skill" + (object) index).GetComponent<SkillButton>().Poblate(index);
    }
  }
}
