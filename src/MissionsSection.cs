/*
 * Missions section. Show refreshes the level bar by scaling its full width, captured in Awake, by
 * level progress. It also sets the localized level caption and rebuilds the mission list if one
 * has registered.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionsSection : Section
{
	public void Awake()
	{
		this.barSize = base.transform.Find("bar").GetComponent<RectTransform>().offsetMax.x;
		this.completePart = base.transform.Find("complete").gameObject;
	}

	public override void Show()
	{
		base.Show();
		this.Refresh();
	}

	public void Refresh()
	{
		// Progress 0.5 makes the bar half its full width.
		base.transform.Find("bar").GetComponent<RectTransform>().offsetMax = new Vector2(Mathf.Lerp(0f, this.barSize, MissionManagement.GetLevelProgress()), 0f);
		int level = MissionManagement.GetLevel();
		base.transform.Find("text_level").GetComponent<Text>().text = Localization.GetText(70, false) + " " + MissionManagement.GetLevelText();
		if (MissionList.instance)
		{
			MissionList.instance.SetSize();
		}
	}

	private GameObject completePart;

	private float barSize = 348.7293f;
}
