// The example host's scene 2, screens part: the popups and screens StoreGeneral makes from Resources ("ifc/...").
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildScreens()
	{
		// Promo code entry (Code): the field, the answer line and its two colours (plain, failure).
		GameObject code = Screen<Code>("code");
		Add<InputField>(code, "InputField");
		Texts(code, "message");
		code.GetComponent<Code>().veil = true;
		code.GetComponent<Code>().text1 = Color.white;
		code.GetComponent<Code>().text2 = Color.red;

		// Skills: SkillList fills "skill0".."skill11" from its row prefab.
		GameObject upgrades = Screen<UpgradeSection>("upgrades");
		upgrades.GetComponent<UpgradeSection>().registerBack = true;
		Add<RectTransform>(upgrades, "skills/container");
		SkillList skills = Add<SkillList>(upgrades, "skills/container");
		skills.skill = SkillRow();
		skills.icons = Blanks("skill", 12);

		// Power-ups: the slot buttons, locks and equipped icons; PowerupList fills "powerup0".."powerup4".
		GameObject powerups = Screen<PowerupsSection>("powerups");
		PowerupsSection powerupsSection = powerups.GetComponent<PowerupsSection>();
		powerupsSection.registerBack = true;
		powerupsSection.icons = Blanks("boost", 5);
		foreach (string name in new string[] { "buy1_button", "buy2_button", "confirm1_button", "confirm2_button" }) Add<Button>(powerups, name);
		foreach (string name in new string[] { "lock2", "lock3", "clear1", "clear2", "clear3", "icon1", "icon2", "icon3" }) Add<Image>(powerups, name);
		Add<RectTransform>(powerups, "powerups/container");
		Add<PowerupList>(powerups, "powerups/container").label = PowerupRow();

		// Rating prompt: the "never" button is placed by the screen's aspect.
		GameObject rateme = Screen<RateMePopup>("rateme");
		rateme.GetComponent<RateMePopup>().veil = true;
		rateme.GetComponent<RateMePopup>().neverButton = Add<RectTransform>(rateme, "never_button");

		Screen<Credits>("credits").GetComponent<Credits>().registerBack = true;

		// Level reward: a prize (count and icon) or a pet (avatar, with a share button), each with a shine.
		GameObject getReward = Screen<LevelRewardPopup>("getReward");
		LevelRewardPopup levelReward = getReward.GetComponent<LevelRewardPopup>();
		levelReward.veil = true;
		levelReward.confetti = true;
		levelReward.rune = Blank("rune");
		levelReward.pinata = Blank("pinata");
		levelReward.star = Blank("star");
		Texts(getReward, "description", "prize/prize");
		Add<Image>(getReward, "prize/avatar");
		Add<Image>(getReward, "prize2/avatar");
		Node(getReward, "prize/shine");
		Node(getReward, "prize2/shine");
		Add<Button>(getReward, "share_button");
		Texts(getReward, "share_button/text", "share_button/notification");

		// Reward for following or sharing: a rune or stars, each with a shine.
		GameObject shareReward = Screen<GetSocialReward>("shareReward");
		shareReward.GetComponent<GetSocialReward>().confetti = true;
		Node(shareReward, "rune/shine");
		Node(shareReward, "stars/shine");

		// Pet offers after a run: a shine and a pulsing button to the pets screen.
		GameObject petGreenFire = Screen<PetGreenFirePopup>("petGreenFirePopup");
		petGreenFire.GetComponent<PetGreenFirePopup>().veil = true;
		Node(petGreenFire, "shine");
		Add<Button>(petGreenFire, "pet_button");
		GameObject petPirate = Screen<PetPiratePopup>("petPiratePopup");
		petPirate.GetComponent<PetPiratePopup>().veil = true;
		Node(petPirate, "shine");
		Add<Button>(petPirate, "pet_button");

		Screen<NoPetsPopup>("nopets");

		// A bought item or skill: its icon, the message and a shine.
		GameObject getItem = Screen<GetItemPopup>("getItem");
		GetItemPopup getItemPopup = getItem.GetComponent<GetItemPopup>();
		getItemPopup.veil = true;
		getItemPopup.confetti = true;
		getItemPopup.itemsIcon = Blanks("item", 3);
		getItemPopup.skillsIcon = Blanks("skill", 12);
		Add<Image>(getItem, "avatar");
		Texts(getItem, "description", "description2");
		Node(getItem, "shine");

		// The store: a scrolled list of rows (video, supporter, follow on Facebook and Twitter, products).
		GameObject store = Screen<StoreSection>("store");
		store.GetComponent<StoreSection>().registerBack = true;
		Add<ScrollRect>(store, "list");
		GameObject storeList = Node(store, "list/container");
		storeList.AddComponent<RectTransform>();
		storeList.AddComponent<StoreList>().elements = new List<RectTransform> {
			StoreRow(storeList, "video"), StoreRow(storeList, "supporter"), StoreRow(storeList, "facebook"), StoreRow(storeList, "twitter"),
			StoreRow(storeList, "noads"), StoreRow(storeList, "doublestars") };
		Add<VideoLabel>(storeList, "video");
		Texts(storeList, "video/video_button/notification/text");
		ProductRow(storeList, "supporter", Purchases.Products.Supporter);
		Texts(storeList, "supporter/left");
		SocialRow(storeList, "facebook", SocialLabel.SocialNet.Facebook);
		SocialRow(storeList, "twitter", SocialLabel.SocialNet.Twitter);
		ProductRow(storeList, "noads", Purchases.Products.NoAds);
		ProductRow(storeList, "doublestars", Purchases.Products.DoubleStars);

		// Missions: the level bar and text, and a scrolled list of the current and completed missions.
		GameObject missions = Screen<MissionsSection>("missions");
		missions.GetComponent<MissionsSection>().registerBack = true;
		Add<RectTransform>(missions, "bar").offsetMax = new Vector2(348.7293f, 0f);
		Node(missions, "complete");
		Texts(missions, "text_level");
		Add<ScrollRect>(missions, "list");
		Add<RectTransform>(missions, "list/container").offsetMin = new Vector2(0f, -648.13f);
		Add<RectTransform>(missions, "list/container/current");
		Add<RectTransform>(missions, "list/container/complete");
		Add<MissionList>(missions, "list/container").label = MissionRow();

		Screen<SocialSection>("social").GetComponent<SocialSection>().registerBack = true;
		Screen<SureClose>("sureclose");

		// The developers' message and its button.
		GameObject devMessage = Screen<DevMessage>("devMessage");
		devMessage.GetComponent<DevMessage>().veil = true;
		Texts(devMessage, "message");
		Add<Button>(devMessage, "continue_button");

		// A pet just got: its picture and name.
		GameObject getPetPopup = Screen<GetPetPopup>("getPetPopup");
		getPetPopup.GetComponent<GetPetPopup>().veil = true;
		getPetPopup.GetComponent<GetPetPopup>().confetti = true;
		Add<Image>(getPetPopup, "avatar");
		Texts(getPetPopup, "name");

		// Today's mission completed: what it was and what it paid.
		GameObject dailyMission = Screen<DailyMissionPopup>("dailyMissionPopup");
		dailyMission.GetComponent<DailyMissionPopup>().veil = true;
		Texts(dailyMission, "description", "reward");
	}

	/// <summary>A list row prefab (not a resource): a RectTransform whose offsetMin.y is minus its height.</summary>
	static GameObject ListRow(string name)
	{
		GameObject row = EngineHost.Prefab(name);
		row.AddComponent<RectTransform>().offsetMin = new Vector2(0f, -138f);
		return row;
	}

	/// <summary>SkillList's row: name, descriptions, the buy (cost in runes or stars) and confirm buttons,
	/// the skill's picture (a child named by its index) and seven level pips.</summary>
	static GameObject SkillRow()
	{
		GameObject row = ListRow("skill");
		row.AddComponent<SkillButton>().textColors = new Color[] { Color.white, new Color(0.5f, 0.5f, 0.5f), Color.black };
		Texts(row, "name", "description", "description_locked", "description_unlock", "buy/text");
		Add<Button>(row, "buy");
		Add<Image>(row, "buy/rune");
		Add<Image>(row, "buy/star");
		Add<Button>(row, "confirm");
		for (int i = 0; i < 12; i++) Add<Image>(row, i.ToString()).gameObject.SetActive(false);
		for (int i = 0; i < 7; i++) Add<Image>(row, "token" + i);
		for (int i = 0; i < 7; i++) Add<Image>(row, "empty" + i);
		return row;
	}

	/// <summary>PowerupList's row: name, description, the boost's picture (a child named by its number),
	/// the use button and the equipped check.</summary>
	static GameObject PowerupRow()
	{
		GameObject row = ListRow("powerup");
		row.AddComponent<PowerupLabel>().textColors = new Color[] { Color.white, new Color(0.5f, 0.5f, 0.5f), Color.black, new Color(0.5f, 0.5f, 0.5f) };
		Texts(row, "name", "description");
		Add<Button>(row, "use");
		Add<Image>(row, "check");
		for (int i = 0; i < 5; i++) Add<Image>(row, i.ToString()).gameObject.SetActive(false);
		return row;
	}

	/// <summary>MissionList's row: name, description, the progress bar and the completed check.</summary>
	static GameObject MissionRow()
	{
		GameObject row = ListRow("mission");
		MissionLabel label = row.AddComponent<MissionLabel>();
		Texts(row, "name", "description");
		label.bar = Add<RectTransform>(row, "bar");
		label.bar.offsetMax = new Vector2(300f, 0f);
		label.check = Add<Image>(row, "check");
		return row;
	}

	/// <summary>A row of the store list, at its own height.</summary>
	static RectTransform StoreRow(GameObject list, string name)
	{
		RectTransform row = Add<RectTransform>(list, name);
		row.offsetMin = new Vector2(0f, -138f);
		return row;
	}

	/// <summary>A product row: name, description, owned check and the price tag.</summary>
	static void ProductRow(GameObject list, string name, Purchases.Products product)
	{
		Add<ProductLabel>(list, name).product = product;
		Texts(list, name + "/name", name + "/description", name + "/temp/text");
		Add<Image>(list, name + "/check");
		Add<Button>(list, name + "/temp");
	}

	/// <summary>A follow row: the row is the button, with a description and the follow tag.</summary>
	static void SocialRow(GameObject list, string name, SocialLabel.SocialNet net)
	{
		Add<SocialLabel>(list, name).net = net;
		Add<Button>(list, name);
		Texts(list, name + "/description");
		Add<Image>(list, name + "/temp");
	}
}
