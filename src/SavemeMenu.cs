/*
 * Revive prompt shown after death. Show offers a free revive (video or no-ads) or a feather price,
 * and goes straight to Over if neither can be taken. Update reacts to taps outside the buttons,
 * pulses the active button and sizes the text. PayFeathers and Over end the prompt.
 */
using UnityEngine;

public class SavemeMenu : Section {
    GameObject savemeFree;
    GameObject saveme1;
    Vector3 posi1;
    Vector3 posi2;
    bool modeFree;
    RectTransform rtFree;
    RectTransform rt1;
    RectTransform rt2;
    UnityEngine.UI.Text feathersC;

    /// <summary>
    /// The price doubles with each restart: 2^restarts, at least 1. An unused free restart keeps
    /// one restart out of the count, so 3 restarts give 4. Without a free restart, no-ads players
    /// pay 0.
    /// </summary>
    int revivePrice {
        get {
			int restarts = Control.instance.restarts;

			if(Control.instance.free_restart && restarts > 0)
				restarts--;
			else if(!Control.instance.free_restart && Stats.noads) return 0;

            return Mathf.Clamp(Mathf.FloorToInt(Mathf.Pow(2,  restarts)), 1, int.MaxValue);
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
		// Free mode needs no earlier restarts and no free restart, plus either no-ads or an
		// available video with network access.
		bool modeFree =  Control.instance.restarts == 0 && !Control.instance.free_restart && ((Publi.videoDisponible && Application.internetReachability != NetworkReachability.NotReachable) || Stats.noads) ;
		this.modeFree = modeFree;

        int price = revivePrice;
        // The paid option shows only when it is affordable and at most 128 feathers.
        bool need = (price <= Stats.feathers);
                need = need && price <= 128;
        if(!need && !modeFree) {
            Over();
            return;
        }

        StoreGeneral.instance.hud.Hide();

        if(savemeFree == null) {
            savemeFree = transform.Find("saveme_free").gameObject;
            saveme1 = transform.Find("saveme1").gameObject;

            posi1 = savemeFree.transform.position;
            posi2 = saveme1.transform.position;
        }

        savemeFree.SetActive(modeFree && !Stats.noads);
        saveme1.SetActive(need);
        transform.Find("total_feather").gameObject.SetActive(need);

        // When both buttons show, they keep their authored positions; otherwise the visible one is
        // centred at x = 0.
        if(need && modeFree && !Stats.noads) {
            savemeFree.transform.position = posi1;
            saveme1.transform.position = posi2;
        }
        else {
            savemeFree.transform.position = new Vector3(0, posi1.y, posi1.z);
            saveme1.transform.position = new Vector3(0, posi2.y, posi2.z);
        }

        saveme1.transform.Find("price").GetComponent<UnityEngine.UI.Text>().text = price.ToString();

        base.Show();
    }

    public void Update() {
        // A tap anywhere but on the buttons decides; a press on a button is the button's.
        if((Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3")) && !PointerOnButton()) {
            //revive
            if(revivePrice < 10)
                PayFeathers();
            else
                Over();
        }

        // Child lookups are done lazily and once.
        if(rtFree == null) {
            rtFree = transform.Find("saveme_free/text2").GetComponent<RectTransform>();
            rt1 = transform.Find("saveme1/price").GetComponent<RectTransform>();
            feathersC = transform.Find("total_feather/text").GetComponent<UnityEngine.UI.Text>();
        }

        feathersC.text = Stats.feathers.ToString();

        GameObject show = modeFree ? savemeFree : saveme1;
        // Scale ping-pongs between 0.9 and 1.1, one full cycle every 1.33 seconds.
        show.transform.localScale = Vector3.one * Mathf.Lerp(.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 1.5f, 1f));

        Vector2 s = rtFree.offsetMax;
        // Width grows with text length up to 9 characters: 0 characters gives -27.6, 9 or more
        // gives 45.
        s.x = Mathf.Lerp(-27.6f, 45, rtFree.GetComponent<UnityEngine.UI.Text>().text.Length / 9f);
        rtFree.offsetMax = s;

        s = rt1.offsetMax;
        s.x = Mathf.Lerp(-19, 45, rt1.GetComponent<UnityEngine.UI.Text>().text.Length / 9f);
        rt1.offsetMax = s;
    }

    public void FreeRestart() {
        // Plays a video only while the free restart is unused and a video is available, and passes
        // the video call's result to analytics.
        bool freeUses = Control.instance.free_restart == false && (Publi.videoDisponible);
        if(freeUses) {
            string res = Publi.VerVideo();
            AnalyticsSS.SaveMeFree(res);
        }
    }
    public void PayFeathers() {
        int price = revivePrice;
        // A price of 0 (no-ads) revives through PickFreeRevive; otherwise feathers are deducted
        // only if the player holds enough.
        if(price == 0) {
            Control.instance.PickFreeRevive();
            StoreGeneral.instance.jackpot_C.Show();
            Hide();
            AnalyticsSS.SaveMe();
        }
        else if(Stats.feathers >= price) {
            Stats.AddFeathers(-1 * price);
            StoreGeneral.instance.jackpot_C.Show();
            Hide();
            AnalyticsSS.SaveMe();
        }
    }

    public void Over() {
        Hide();
        Control.instance.Decline();
    }
}
