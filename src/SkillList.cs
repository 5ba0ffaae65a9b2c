/*
 * Builds one row per skill from the template, stacked at twelfths of the container's height, and
 * fills each row through SkillButton.Poblate. Start registers the singleton and stretches the
 * container. Buy tries a purchase and, only on success, runs Restart again so that every row shows
 * the new state.
 */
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
    // For example, a template offsetMin.y of -100 gives -1200 - (120 - 1) = -1319.
    float y = this.skill.GetComponent<RectTransform>().offsetMin.y * 12f - (this.margin * 12f - 1f);
    this.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, y);
    this.Restart();
  }

  public void Buy(int _id)
  {
    // A failed purchase leaves the rows unchanged.
    if (!Skills.Buy((Skills.Skill) _id))
      return;
    this.Restart();
  }

  public void Restart()
  {
    for (int index = 0; index < Skills.skillNum; ++index)
    {
      // Rows are created only when missing, so repeated Restart calls do not duplicate them.
      if (this.transform.Find("skill" + index) == null)
      {
        GameObject row = Object.Instantiate<GameObject>(this.skill);
        row.name = "skill" + index;
        RectTransform rowRect = row.GetComponent<RectTransform>();
        rowRect.SetParent(this.transform);
        rowRect.localScale = Vector3.one;
        // Row i is anchored at 1 - i/12, with a height of 138 centred by the -69 offset.
        rowRect.anchorMax = new Vector2(0.96839f, 1f - (float) index / 12f);
        rowRect.anchorMin = new Vector2(0.031f, 1f - (float) index / 12f);
        rowRect.offsetMin = new Vector2(0.0f, 0.0f);
        rowRect.offsetMax = new Vector2(0.0f, 138f);
        rowRect.anchoredPosition3D = new Vector3(0.0f, -69f, 0.0f);
      }
      // Poblate receives the plain row index.
      this.transform.Find("skill" + index).GetComponent<SkillButton>().Poblate(index);
    }
  }
}
