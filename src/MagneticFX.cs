/*
 * Emits pulsing wave objects from prefab, about emissionRate per second. Each wave lives 2
 * seconds: it shrinks from scale 18 to 0 while its alpha rises from 0 to 0.75. waves and values
 * are parallel lists, and a value of 0 or less marks a wave as free, so Emit can reuse it before
 * instantiating another.
 */
using UnityEngine;
using System.Collections.Generic;

public class MagneticFX : MonoBehaviour {

    public static MagneticFX instance;
    
    public GameObject prefab;

    private List<GameObject> waves;
    private List<float> values;

    private float lifeTime = 2f;

    private float time = 0f;
    public float emissionRate = 0f;

    void Awake()
    {
        instance = this;
        values = new List<float>();
        waves = new List<GameObject>();
    }

    void Update () {
        // The timer resets to 1 and drains at emissionRate per second. At rate 2 a wave is emitted
        // every 0.5 s, so about 4 are alive at once. With a rate of 0 the timer stays at 0 and
        // never goes below it, so nothing is emitted.
        time -= Time.deltaTime * emissionRate;
        if (time < 0f)
        {
            Emit();
            time = 1f;
        }

        for(int i = 0; i < values.Count; i++)
        {
            values[i] -= Time.deltaTime / lifeTime;

            if (values[i] < 0f)
            {
                if (waves[i].gameObject.activeSelf)
                {
                    waves[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (!waves[i].gameObject.activeSelf)
                {
                    waves[i].gameObject.SetActive(true);
                }

                // values runs from 1 down to 0, so a wave starts large and transparent and ends
                // small and at 0.75 alpha.
                waves[i].transform.localScale = Vector3.one * Mathf.Lerp(0f, 18f, values[i]);
                waves[i].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, Mathf.Lerp(0f, 0.75f, 1f-values[i]));

            }

        }
    }

    private void Emit()
    {
        //check last item
        int found = -1;
        // The loop keeps overwriting found, so the highest-indexed free wave is reused.
        for(int i = 0; i < values.Count; i++)
        {
            if (values[i] <= 0f)
            {
                found = i;
            }
        }
        if (found != -1)
        {
            //wake up
            values[found] = 1f;
        }
        else
        {
            //create new
            waves.Add(NewWave());
            values.Add(1f);
        }
    }

    private GameObject NewWave()
    {
        GameObject _wave = Instantiate(prefab);
        _wave.transform.SetParent(transform);
        _wave.transform.localPosition = Vector3.zero;
        // Starts inactive; Update activates the wave on the next frame because its value is 1.
        _wave.SetActive(false);
        return _wave;
    }
}
