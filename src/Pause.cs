/*
 * Runs the pause screen: a list of session missions, a daily mission card, sharing, quitting and a
 * countdown before play resumes. Show fills the missions and daily card, lays out the slide-out
 * missions panel for the camera aspect and pauses audio. Afterwards Update eases the panel toward
 * open or closed whenever it is not being dragged. Unpause hides the buttons and starts a 3-step
 * countdown. When the countdown runs out, Update calls Control.instance.PauseToggle(false) and
 * resumes audio. All timing uses unscaled or real time, so it runs regardless of Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : Section {

    public Sprite leftArrow, rightArrow;

    private bool missionsOn = false;

    public Text dailytitle, dailydescription;
    public Text[] dailyprizes;
    public GameObject[] dailyavatars;
    public GameObject shine;
    public GameObject daily;
    public RectTransform bar;

    private float time = -1f;

    private float barSize = -1f;

    void SetupDaily()
    {
        if (DailyMission.currentMission != null)
        {
            // Localized text 404 gets the reward quantity in place of {0} and the upper-cased
            // reward type name in place of {1}.
            DailyMission.Reward reward = DailyMission.GetDailyMission().reward;
            string rewardT = Localization.GetText(404);

            rewardT = rewardT.Replace("{0}", reward.quantity.ToString()); //numberz
            string prize = string.Empty;

            switch (reward.type)
            {
                case DailyMission.RewardTypes.Coins:
                    prize = Localization.GetText(12).ToUpper();
                    break;
                case DailyMission.RewardTypes.Runes:
                    prize = Localization.GetText(386).ToUpper();
                    break;
                case DailyMission.RewardTypes.Pinatas:
                    prize = Localization.GetText(102).ToUpper();
                    break;
            }

            // Shows only the avatar whose index equals the reward type's integer value and writes
            // the quantity under it.
            for (int i = 0; i < 3; i++)
            {
                if (i == (int)reward.type)
                {
                    dailyavatars[i].SetActive(true);
                    dailyprizes[i].text = reward.quantity.ToString();
                }
                else
                {
                    dailyavatars[i].SetActive(false);
                }
            }

            rewardT = rewardT.Replace("{1}", prize); //type


            dailytitle.text = rewardT;

            dailydescription.text = DailyMission.currentMission.GetDescription();

            //progress

            Mission _mission = DailyMission.currentMission.MClone();
            // Progress is evaluated on the clone returned by MClone against the current session.
            _mission.ProcessSafe(MissionManagement.currentSession, true);

            shine.SetActive(_mission.completed);

            // The bar's full width is captured on the first call. Later calls scale that width by
            // visual progress, so repeated calls don't shrink it.
            if (barSize < 0f)
            {
                barSize = bar.offsetMax.x;
            }

            bar.offsetMax = new Vector2(_mission.GetProgressVisual() * barSize, bar.offsetMax.y);
        }

        daily.SetActive(DailyMission.currentMission != null);
    }

    void Start()
    {
    }

	public override void Show() {
		base.Show ();
        RefreshMissions();

        SetupDaily();

		transform.Find ("share_button").gameObject.SetActive (true);
		transform.Find ("missionsC/missions").gameObject.SetActive (true);

		missionsOn = false;
        transform.Find("missionsC").gameObject.SetActive(!Tutorial.running);
        transform.Find ("missionsC/missions/m/missions/arrowLeft1").GetComponent<Image> ().sprite = missionsOn ? rightArrow : leftArrow;
        transform.Find ("missionsC/missions/m/missions/arrowLeft2").GetComponent<Image> ().sprite = missionsOn ? rightArrow : leftArrow;
        transform.Find ("missionsC").GetComponent<ScrollRect> ().normalizedPosition = new Vector2(0f, 0f);

        // The panel's x and the missions offset are interpolated by camera aspect, clamped between
        // 0.5625 and 0.75.
        Vector3 pos = new Vector3(Mathf.Lerp(3.024329f, 3.945729f, Mathf.InverseLerp(0.5625f, 0.75f, Camera.main.aspect)), transform.Find("missionsC").transform.position.y, transform.Find("missionsC").transform.position.z);
        transform.Find("missionsC").transform.position = pos;
        Vector2 posDos = new Vector2(Mathf.Lerp(481.4187f, 568.3228f, Mathf.InverseLerp(0.5625f, 0.75f, Camera.main.aspect)), transform.Find("missionsC/missions").GetComponent<RectTransform>().offsetMax.y);
        transform.Find("missionsC/missions").GetComponent<RectTransform>().offsetMax = posDos;

        // Show ends with the panel fully open (normalized x = 1) and the arrows pointing to close.
        missionsOn = true;
        float side = pos.x;
        side = 1;
        pos.x = side;
        transform.Find("missionsC").GetComponent<ScrollRect>().normalizedPosition = pos;
        transform.Find("missionsC/missions/m/missions/arrowLeft1").GetComponent<Image>().sprite = missionsOn ? rightArrow : leftArrow;
        transform.Find ("missionsC/missions/m/missions/arrowLeft2").GetComponent<Image> ().sprite = missionsOn ? rightArrow : leftArrow;

		// The missions list is hidden when the session has no missions.
		transform.Find ("missionsC/missions/m").gameObject.SetActive (MissionManagement.sessionMissions.Length > 0);
		transform.Find ("quit_button").gameObject.SetActive (true);
		transform.Find ("resume_button").gameObject.SetActive (true);

        Audio.instance.PauseAll();
	}

	public void SetInterfaceVisible(bool _mode){
		gameObject.SetActive (_mode);
	}

	public void Share(){
		Audio.instance.Play (Audio.Clips.Button, 1f);
		SocialSins.instance.PausePic ();
	}

	public void RefreshMissions(){
		// Each session mission is cloned and processed for display in labels "mission0" onward.
		// The second loop hides the remaining labels up to "mission2".
		Mission[] missions = new Mission[MissionManagement.sessionMissions.Length];

		int i = 0;
		for (i = 0; i < missions.Length; i++) {
			missions [i] = MissionManagement.sessionMissions[i].MClone();
			missions [i].ProcessSafe (MissionManagement.currentSession, true);
			transform.Find ("missionsC/missions/m/mission"+i).GetComponent<MissionLabel> ().Poblate (missions[i]);
			transform.Find ("missionsC/missions/m/mission" + i).gameObject.SetActive (true);
		}

		for (; i < 3; i++) {
			transform.Find ("missionsC/missions/m/mission" + i).gameObject.SetActive (false);
		}
	}

	public void ToggleMissions(){
		Audio.instance.Play (Audio.Clips.Button, 1f);
        missionsOn = !missionsOn;
        transform.Find("missionsC/missions/m/missions/arrowLeft1").GetComponent<Image>().sprite = missionsOn ? rightArrow : leftArrow;
        transform.Find ("missionsC/missions/m/missions/arrowLeft2").GetComponent<Image> ().sprite = missionsOn ? rightArrow : leftArrow;
    }

    bool onDrag = false;

    public void DragMissions()
    {
        onDrag = true;
    }

    public void DropMissions()
    {
        onDrag = false;
        // Drops snap by threshold: an open panel closes if dragged below 0.95, and a closed one
        // opens if dragged above 0.05. Update then completes the slide.
        if (missionsOn)
        {
            if(transform.Find("missionsC").GetComponent<ScrollRect>().normalizedPosition.x < 0.95f)
            {
                missionsOn = false;
            }
        }
        else
        {
            if (transform.Find("missionsC").GetComponent<ScrollRect>().normalizedPosition.x > 0.05f)
            {
                missionsOn = true;
            }
        }

        transform.Find("missionsC/missions/m/missions/arrowLeft1").GetComponent<Image>().sprite = missionsOn ? rightArrow : leftArrow;
        transform.Find("missionsC/missions/m/missions/arrowLeft2").GetComponent<Image>().sprite = missionsOn ? rightArrow : leftArrow;
    }

	public void Unpause(){
		Audio.instance.Play (Audio.Clips.Button, 1f);
		// The guard stops a second tap from restarting a countdown that is already running.
		if (time < 0f) {
			time = 3f;
		}
		transform.Find ("share_button").gameObject.SetActive (false);
		transform.Find ("missionsC/missions").gameObject.SetActive (false);
		transform.Find ("quit_button").gameObject.SetActive (false);
		transform.Find ("resume_button").gameObject.SetActive (false);
	}

	public void Quit(){
        // Quitting mid-tutorial resets and hides the tutorial before leaving the run.
        if (Tutorial.running)
        {
            StoreGeneral.instance.tutorial.Reset();
            Tutorial.running = false;

            StoreGeneral.instance.tutorial.Hide();
        }

		Audio.instance.Play (Audio.Clips.Button, 1f);
		Audio.instance.Play (Audio.Clips.PlayerDie, 1f);
		Control.instance.PauseToggle (false);
		Control.instance.ForceQuit ();
	}

    public void Update()
    {
        if (!onDrag)
        {
            Vector2 normalizedPos = transform.Find("missionsC").GetComponent<ScrollRect>().normalizedPosition;
            float side = normalizedPos.x;
            // Moves 4 units per unscaled second toward 1 (open) or 0 (closed), so a full slide
            // takes 0.25 s.
            side = Mathf.Clamp(side + (missionsOn ? 1f : -1f) * 4f * Time.unscaledDeltaTime, 0f, 1f);
            normalizedPos.x = side;
            transform.Find("missionsC").GetComponent<ScrollRect>().normalizedPosition = normalizedPos;
        }

        if (resumeButton == null)
        {
            resumeButton = transform.Find("resume_button");
        }

        resumeButton.localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.realtimeSinceStartup * 2f, 1f));

        if (shine.activeSelf)
        {
            shine.transform.Rotate(new Vector3(0, 0, Time.unscaledDeltaTime * 15f));
        }

        if (time >= 0f)
        {
            // The countdown drains at twice real time, so 3 takes 1.5 s. CeilToInt shows 3, 2, 1
            // before play resumes.
            time -= Time.unscaledDeltaTime * 2f;

            if (time < 0f)
            {
                Control.instance.PauseToggle(false);
                Audio.instance.UnPauseAll();
            }
            else
            {
                transform.Find("pause").GetComponent<Text>().text = Mathf.CeilToInt(time).ToString();
            }
        }
        else
        {
            transform.Find("pause").GetComponent<Text>().text = string.Empty;
        }
    }

    private Transform resumeButton;
}
