/*
 * Shows a pre-run offer that trades souls for a longer boost distance, then starts the run. Check
 * decides whether the popup is needed at all and otherwise calls Control.instance.ReallyStart
 * directly. Show picks which offers to display from the soul balance. Update handles a tap outside
 * the offers, a 5-second countdown and pulsing of the visible offers. Every exit, whether a
 * purchase, a tap or the timeout, goes through Continue, which hides the popup and starts the run.
 * burstLevel is static and records the tier bought, 0 if none.
 */
using UnityEngine;

/// <summary>
/// Pre-run popup offering a paid distance boost. It auto-continues after 5 seconds or on
/// Fire1/Fire3 away from the offers.
/// </summary>
public class BurstPopup : Section {

    private float time = 0f;
    public static int burstLevel = 0;

    /// <summary>
    /// The popup opens only outside the tutorial and with at least 10000 souls. burstLevel is reset
    /// first, so a run that skips the popup reads level 0.
    /// </summary>
    public static void Check()
    {
        bool ok = false;

        burstLevel = 0;

        if (Tutorial.running)
        {
            ok = false;
        }
        else
        {
            if (Stats.souls >= 10000)
            {
                ok = true;
            }
        }

        if (ok)
        {
            StoreGeneral.instance.burstpopup_C.Show();
        }
        else
        {
            Control.instance.ReallyStart();
        }
    }

    public override void Show()
    {
        // Reset again here because Show can be reached without Check.
        burstLevel = 0;

        if (Tutorial.running)
        {
            Continue();
            return;
        }

        // Countdown in seconds; Update calls Continue when it reaches zero.
        time = 5f;

        base.Show();

        // With 20000 or more souls, burst1 and burst2 are shown and burst0 is hidden. From 10000
        // to 19999, only burst0 is shown. Below 10000 the run starts immediately.
        if (Stats.souls >= 20000)
        {
            transform.Find("burst0").gameObject.SetActive(false);
            transform.Find("burst1").gameObject.SetActive(true);
            transform.Find("burst2").gameObject.SetActive(true);
        }
        else
        {
            if(Stats.souls >= 10000)
            {
                transform.Find("burst0").gameObject.SetActive(true);
                transform.Find("burst1").gameObject.SetActive(false);
                transform.Find("burst2").gameObject.SetActive(false);
            }
            else
            {
                Continue();
            }
        }
    }

    public void Update()
    {
        // A press on an offer is the offer's; a tap anywhere else starts the run, once.
        if ((Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire3")) && !PointerOnButton())
        {
            Continue();
            return;
        }

        // The three offer transforms are looked up once and cached on the first frame.
        if(burst0 == null)
        {
            burst0 = transform.Find("burst0");
            burst1 = transform.Find("burst1");
            burst2 = transform.Find("burst2");
        }

        // PingPong(t * 2, 1) runs 0→1→0 once per second, so each visible offer's first child
        // pulses between 0.9 and 1.1 scale.
        if(burst0.gameObject.activeSelf)
            burst0.GetChild(0).localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));
        if (burst1.gameObject.activeSelf)
            burst1.GetChild(0).localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));
        if (burst2.gameObject.activeSelf)
            burst2.GetChild(0).localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1f));

        time -= Time.deltaTime;
        if (time <= 0f)
        {
            Continue();
        }
    }

    private Transform burst0, burst1, burst2;

    public void Continue()
    {
        Hide();

        Control.instance.ReallyStart();
    }

    public void Burst1()
    {
        // Costs 10000 souls and sets the boost distance to 5000 before the run starts.
        Stats.AddSouls(-10000);
        Control.instance.maxBoostDistance = 5000f;
        burstLevel = 1;
        Continue();
    }

    public void Burst2()
    {
        // Costs 20000 souls for a 10000 boost distance.
        Stats.AddSouls(-20000);
        Control.instance.maxBoostDistance = 10000f;
        burstLevel = 2;
        Continue();
    }
}
