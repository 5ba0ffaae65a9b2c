using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class MissionList : MonoBehaviour
{
	private void Start()
	{
		this.minSize = base.GetComponent<RectTransform>().offsetMin.y;
		this.SetSize();
	}

	public void SetSize()
	{
		MissionList.instance = this;
		// Each resize scrolls back to the top.
		base.transform.parent.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0.5f, 1f);
		Mission[] complete = MissionManagement.GetComplete();
		Mission[] current = MissionManagement.GetCurrent();
		base.transform.Find("current").gameObject.SetActive(current.Length > 0);
		base.transform.Find("complete").gameObject.SetActive(complete.Length > 0);
		float num = 0f;
		if (complete.Length > 0)
		{
			num += this.label.GetComponent<RectTransform>().offsetMin.y * (float)complete.Length - this.margin * (float)(complete.Length + 1);
			num -= 56f;
		}
		if (current.Length > 0)
		{
			num += this.label.GetComponent<RectTransform>().offsetMin.y * (float)current.Length - this.margin * (float)(current.Length + 1);
			num -= 56f;
		}
		// Min of negatives keeps the taller of the computed height and minSize.
		num = Mathf.Min(num, this.minSize);
		// Sizes become fractions of the total height; e.g. num = -700 makes the header 56 / 700 =
		// 0.08.
		this.sectionSize = 56f / (-1f * num);
		this.marginSize = this.margin / (-1f * num);
		this.missionSize = this.label.GetComponent<RectTransform>().offsetMin.y / num;
		base.GetComponent<RectTransform>().offsetMin = new Vector2(0f, num);
		this.Restart();
	}

	public void Restart()
	{
		Mission[] complete = MissionManagement.GetComplete();
		Mission[] current = MissionManagement.GetCurrent();
		float num = 0f;
		if (current.Length > 0)
		{
			RectTransform rectTransform = base.transform.Find("current").GetComponent<RectTransform>();
			rectTransform.anchorMax = new Vector2(0.9624205f, 1f - num);
			rectTransform.anchorMin = new Vector2(0.03746747f, 1f - num);
			rectTransform.offsetMin = new Vector2(0f, 0f);
			rectTransform.offsetMax = new Vector2(0f, 56f);
			rectTransform.anchoredPosition3D = new Vector3(0f, -28f, 0f);
			num += this.sectionSize;
			num += this.marginSize;
		}
		// At most three current-mission slots exist; unused ones are destroyed.
		for (int i = 0; i < 3; i++)
		{
			if (i < current.Length)
			{
				RectTransform rectTransform2;
				if (base.transform.Find("cmission" + i) == null)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.label);
					gameObject.name = "cmission" + i;
					rectTransform2 = gameObject.GetComponent<RectTransform>();
					rectTransform2.SetParent(base.transform);
					rectTransform2.localScale = Vector3.one;
				}
				else
				{
					rectTransform2 = base.transform.Find("cmission" + i).GetComponent<RectTransform>();
				}
				rectTransform2.anchorMax = new Vector2(0.9624205f, 1f - num);
				rectTransform2.anchorMin = new Vector2(0.03746747f, 1f - num);
				rectTransform2.offsetMin = new Vector2(0f, 0f);
				rectTransform2.offsetMax = new Vector2(0f, this.label.GetComponent<RectTransform>().offsetMin.y * -1f);
				rectTransform2.anchoredPosition3D = new Vector3(0f, this.label.GetComponent<RectTransform>().offsetMin.y * 0.5f, 0f);
				base.transform.Find("cmission" + i).GetComponent<MissionLabel>().Poblate(current[i], false);
				num += this.missionSize;
				num += this.marginSize;
			}
			else if (base.transform.Find("cmission" + i) != null)
			{
				UnityEngine.Object.Destroy(base.transform.Find("cmission" + i).gameObject);
			}
		}
		if (complete.Length > 0)
		{
			RectTransform rectTransform3 = base.transform.Find("complete").GetComponent<RectTransform>();
			rectTransform3.anchorMin = new Vector2(0.03746747f, 1f - num);
			rectTransform3.anchorMax = new Vector2(0.9624205f, 1f - num);
			rectTransform3.offsetMin = new Vector2(0f, 0f);
			rectTransform3.offsetMax = new Vector2(0f, 56f);
			rectTransform3.anchoredPosition3D = new Vector3(0f, -28f, 0f);
			num += this.sectionSize;
			num += this.marginSize;
		}
		// Completed labels are reused by name; extras beyond the current count are left in place.
		for (int j = 0; j < complete.Length; j++)
		{
			RectTransform rectTransform4;
			if (base.transform.Find("mission" + j) == null)
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.label);
				gameObject2.name = "mission" + j;
				rectTransform4 = gameObject2.GetComponent<RectTransform>();
				rectTransform4.SetParent(base.transform);
				rectTransform4.localScale = Vector3.one;
			}
			else
			{
				rectTransform4 = base.transform.Find("mission" + j).GetComponent<RectTransform>();
			}
			rectTransform4.anchorMax = new Vector2(0.9624205f, 1f - num);
			rectTransform4.anchorMin = new Vector2(0.03746747f, 1f - num);
			rectTransform4.offsetMin = new Vector2(0f, 0f);
			rectTransform4.offsetMax = new Vector2(0f, this.label.GetComponent<RectTransform>().offsetMin.y * -1f);
			rectTransform4.anchoredPosition3D = new Vector3(0f, this.label.GetComponent<RectTransform>().offsetMin.y * 0.5f, 0f);
			base.transform.Find("mission" + j).GetComponent<MissionLabel>().Poblate(complete[j], false);
			num += this.missionSize;
			num += this.marginSize;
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
