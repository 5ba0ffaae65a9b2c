/*
 * The skills upgrade screen. It also keeps a cached count of skills that can be bought right now,
 * which serves as its notification value.
 */
using UnityEngine;

public class UpgradeSection : Section
{
	public static int showSkill = -1;
	/// <summary>
	/// -1 means not computed yet. Notifications computes it on first use, and Hide recomputes it.
	/// </summary>
	private static int notif = -1;

	public override void Show ()
	{
		StoreGeneral.instance.general.Show (true);
		if (SkillList.instance) {
			SkillList.instance.Restart ();
		}
		base.Show ();
		showSkill = SaveCentral.GetInt ("showskill");
		AnalyticsSS.DoEvent ("firstskills");
	}

	public override void Hide ()
	{
		UpdateNotif ();
		base.Hide ();
		SaveCentral.SetInt ("showskill", -1, false);
	}

	public static int Notifications ()
	{
		if (notif < 0) {
			UpdateNotif ();
		}
		return notif;
	}

	static void UpdateNotif ()
	{
		int qty = 0;
		// Only skill indices 0 to 11 are checked. A skill counts when it is available, unlocked
		// and its cost is covered by the matching currency: feathers, or souls otherwise.
		for (int i = 0; i < 12; i++) {
			Skills.VisualInfo info = Skills.GetInfo ((Skills.Skill)i, true);
			if (info.available) {
				if (info.unlocked) {
					if ((info.feathers && (info.cost <= Stats.feathers)) || (!info.feathers && (info.cost <= Stats.souls))) {
						qty++;
					}
				}
			}
		}
		notif = qty;
	}
}
