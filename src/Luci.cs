/*
 * Moves the Luci object through its entry and attack pattern. Over the first 3 seconds it eases
 * from its starting height up to height 4. After that it bobs vertically and, unless Control.dead
 * is set, repeats a 1.5-second cycle. In the first half of the cycle it slides between lanes from
 * Flow.GetPos, and it fires a "luciFireball" at the cycle's midpoint and at its end.
 */
using UnityEngine;

public class Luci : MonoBehaviour {

    public static Luci instance;

    private const float enterAnimMax = 3f;
    private float enterAnim = enterAnimMax;

    /// <summary>
    /// Starting at π makes the sine bob begin at the middle of its range, heading downward.
    /// </summary>
    private float sinus = Mathf.PI;

    private float nextPosition = 0f;
    private float positionTime = 1.5f;
    private int targetLane = 1, previousLane = 1;

    private const float height = 4f;
    private float originalHeight = height;

    void Awake()
    {
        instance = this;
        enterAnim = enterAnimMax;
        originalHeight = transform.position.y;
    }

    void Update () {
        if(enterAnim > 0f)
        {
            enterAnim -= Time.deltaTime;
            // The SmoothStep argument goes from 0 to 1 as enterAnim counts down from 3 to 0.
            transform.position = Vector3.Lerp(new Vector3(0f, originalHeight, 0f), new Vector3(0f, height, 0f), Mathf.SmoothStep(0f, 1f, 1f - (enterAnim / enterAnimMax)));
            if(enterAnim <= 0f)
            {
                // Arms the first lane cycle. Both lanes start at 1, so the first half-cycle holds
                // position.
                nextPosition = positionTime;
            }
        }
        else
        {
            Vector3 pos = transform.position;
            // The phase advances 0.5 radians per second, so one bob of ±0.5 takes 4π ≈ 12.6 s.
            sinus += Time.deltaTime * 0.5f;
            pos.y = height + Mathf.Sin(sinus) * 0.5f;
            if (!Control.dead)
            {
                float _last = nextPosition;

                nextPosition -= Time.deltaTime;

                // Comparing against the value from the previous frame fires exactly once, when the
                // timer crosses the half-cycle mark.
                if (nextPosition < positionTime * 0.5f && _last >= positionTime * 0.5f)
                {
                    Shoot();
                }
                if (nextPosition < 0f)
                {
                    Shoot();
                    nextPosition = positionTime;
                    previousLane = targetLane;
                    // Picks a random lane from 0 to 2 other than the one just left, so every cycle
                    // moves.
                    do
                    {
                        targetLane = Random.Range(0, 3);
                    }
                    while (targetLane == previousLane);
                }
                if (nextPosition > positionTime * 0.5f)
                {
                    // Example: at nextPosition 1.2 the blend is 1 - (0.45 / 0.75) = 0.4 of the way
                    // to targetLane. In the second half the x position is left where the slide
                    // ended.
                    pos.x = Mathf.SmoothStep(Flow.GetPos(previousLane), Flow.GetPos(targetLane), 1f - ((nextPosition - positionTime * 0.5f) / (positionTime*0.5f)));
                }
            }
            transform.position = pos;
        }
    }

    private void Shoot(){
        EntityPool.Spawn("luciFireball", transform.position);
    }
}
