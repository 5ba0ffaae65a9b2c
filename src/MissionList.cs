/*
 * Scrollable mission list laid out by hand. SetSize computes the content height from the counts of
 * current and completed missions and turns header, row and margin heights into fractions of it.
 * Restart then places, top to bottom, a "current" header, up to three current rows, a "complete"
 * header and the completed rows, using those fractions as anchors. Rows are clones of the label
 * prefab named by index, reused when found and filled through MissionLabel.Poblate. SetSize also
 * registers the static instance and scrolls to the top, so callers use it to rebuild the whole
 * list.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class MissionList : MonoBehaviour
{
	private void Start()
	{
		// The authored height is kept as the minimum; if SetSize runs before Start, the field's
		// default is used instead.
		this.minSize = base.GetComponent<RectTransform>().offsetMin.y;
		this.SetSize();
	}

	public void SetSize()
	{
		MissionList.instance = this;
		base.transform.parent.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0.5f, 1f);
		Mission[] complete = MissionManagement.GetComplete();
		Mission[] current = MissionManagement.GetCurrent();
		base.transform.Find("current").gameObject.SetActive(current.Length > 0);
		base.transform.Find("complete").gameObject.SetActive(complete.Length > 0);
		float height = 0f;
		if (complete.Length > 0)
		{
			// Offsets are negative downward: each row adds the label's negative offsetMin.y and
			// each margin and header subtracts, so the sum grows more negative as rows are added.
			height += this.label.GetComponent<RectTransform>().offsetMin.y * complete.Length - this.margin * (complete.Length + 1);
			height -= labelSize;
		}
		if (current.Length > 0)
		{
			height += this.label.GetComponent<RectTransform>().offsetMin.y * current.Length - this.margin * (current.Length + 1);
			height -= labelSize;
		}
		// Min picks the more negative value, so the content is never shorter than its authored
		// height.
		height = Mathf.Min(height, this.minSize);
		// Sizes become fractions of the total height; e.g. height = -700 makes the header 56 / 700 =
		// 0.08.
		this.sectionSize = labelSize / (-1f * height);
		this.marginSize = this.margin / (-1f * height);
		// Both values are negative, so the quotient is a positive fraction like the others.
		this.missionSize = this.label.GetComponent<RectTransform>().offsetMin.y / height;
		base.GetComponent<RectTransform>().offsetMin = new Vector2(0f, height);
		this.Restart();
	}

	public void Restart()
	{
		Mission[] complete = MissionManagement.GetComplete();
		Mission[] current = MissionManagement.GetCurrent();
		// offset is the fraction of the height already used from the top; each element is anchored
		// at 1 - offset.
		float offset = 0f;
		if (current.Length > 0)
		{
			RectTransform currentHeader = base.transform.Find("current").GetComponent<RectTransform>();
			currentHeader.anchorMax = new Vector2(0.9624205f, 1f - offset);
			currentHeader.anchorMin = new Vector2(0.03746747f, 1f - offset);
			currentHeader.offsetMin = new Vector2(0f, 0f);
			currentHeader.offsetMax = new Vector2(0f, labelSize);
			currentHeader.anchoredPosition3D = new Vector3(0f, -28f, 0f);
			offset += this.sectionSize;
			offset += this.marginSize;
		}
		// Only three current slots exist; a slot beyond the current count has its row destroyed.
		for (int i = 0; i < 3; i++)
		{
			if (i < current.Length)
			{
				RectTransform currentLabel;
				if (base.transform.Find("cmission" + i) == null)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.label);
					gameObject.name = "cmission" + i;
					currentLabel = gameObject.GetComponent<RectTransform>();
					currentLabel.SetParent(base.transform);
					currentLabel.localScale = Vector3.one;
				}
				else
				{
					currentLabel = base.transform.Find("cmission" + i).GetComponent<RectTransform>();
				}
				currentLabel.anchorMax = new Vector2(0.9624205f, 1f - offset);
				currentLabel.anchorMin = new Vector2(0.03746747f, 1f - offset);
				currentLabel.offsetMin = new Vector2(0f, 0f);
				currentLabel.offsetMax = new Vector2(0f, this.label.GetComponent<RectTransform>().offsetMin.y * -1f);
				// This centers the row half its height below its anchor line.
				currentLabel.anchoredPosition3D = new Vector3(0f, this.label.GetComponent<RectTransform>().offsetMin.y * 0.5f, 0f);
				base.transform.Find("cmission" + i).GetComponent<MissionLabel>().Poblate(current[i], false);
				offset += this.missionSize;
				offset += this.marginSize;
			}
			else if (base.transform.Find("cmission" + i) != null)
			{
				UnityEngine.Object.Destroy(base.transform.Find("cmission" + i).gameObject);
			}
		}
		if (complete.Length > 0)
		{
			RectTransform completeHeader = base.transform.Find("complete").GetComponent<RectTransform>();
			completeHeader.anchorMin = new Vector2(0.03746747f, 1f - offset);
			completeHeader.anchorMax = new Vector2(0.9624205f, 1f - offset);
			completeHeader.offsetMin = new Vector2(0f, 0f);
			completeHeader.offsetMax = new Vector2(0f, labelSize);
			completeHeader.anchoredPosition3D = new Vector3(0f, -28f, 0f);
			offset += this.sectionSize;
			offset += this.marginSize;
		}
		// Completed rows use the "mission" prefix, so their names never collide with the
		// "cmission" current rows.
		for (int j = 0; j < complete.Length; j++)
		{
			RectTransform completeLabel;
			if (base.transform.Find("mission" + j) == null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.label);
				gameObject.name = "mission" + j;
				completeLabel = gameObject.GetComponent<RectTransform>();
				completeLabel.SetParent(base.transform);
				completeLabel.localScale = Vector3.one;
			}
			else
			{
				completeLabel = base.transform.Find("mission" + j).GetComponent<RectTransform>();
			}
			completeLabel.anchorMax = new Vector2(0.9624205f, 1f - offset);
			completeLabel.anchorMin = new Vector2(0.03746747f, 1f - offset);
			completeLabel.offsetMin = new Vector2(0f, 0f);
			completeLabel.offsetMax = new Vector2(0f, this.label.GetComponent<RectTransform>().offsetMin.y * -1f);
			completeLabel.anchoredPosition3D = new Vector3(0f, this.label.GetComponent<RectTransform>().offsetMin.y * 0.5f, 0f);
			base.transform.Find("mission" + j).GetComponent<MissionLabel>().Poblate(complete[j], false);
			offset += this.missionSize;
			offset += this.marginSize;
		}
	}

	public GameObject label;

	public static MissionList instance;

	private float sectionSize;

	private float missionSize;

	private float marginSize;

	private const float labelSize = 56f;

	private float margin = 10f;

	private float minSize = -648.13f;
}
