/*
 * Emits one drop every quantity seconds, just past the right edge and 1 to 3 units above the
 * background top. While both kinds are enabled, each drop is fire or ice at even odds.
 */
using UnityEngine;

public class Rain : MonoBehaviour {
    public GameObject fireDrop;
    public GameObject iceDrop;

    public static float speed = 4;
    public static Rain instance;

    float time;
    bool fire = true;
    bool ice = true;
    float quantity = 2;

    void Start() {
        instance = this;
    }

    void Update() {
        // With quantity 2, time falls by half a unit per second, so a drop comes every 2 seconds.
        time -= Time.deltaTime / quantity;
        if(time <= 0) {
            time = 1;
            GameObject res = fireDrop;
            if(!fire) res = null;

            // Drops spawn only while ice is enabled; with fire disabled, they are always ice.
            if(ice) {
                if(fire)
                    res = Random.Range(0f, 1f) < .5f ? fireDrop : iceDrop;
                else
                    res = iceDrop;
                float x = (Control.limit + .5f) * 1;
                float y = Random.Range(Background.instance.up + 1, Background.instance.up + 3);
                Vector3 pos = new Vector3(x, y, 0);
                Instantiate(res, pos, Quaternion.identity);
            }
        }

    }
}
