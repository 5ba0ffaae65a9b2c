/*
 * Plays the revive particle effect that matches the current character's configured content.
 */
using UnityEngine;

public class ReviveFX : MonoBehaviour {
    public static ReviveFX instance;

    public GameObject[] particles;

    public void Start() {
        instance = this;
    }

    public void Run() {
        // The prefs entry sits at 3 × Home.character plus the character's rune layer; its content
        // value indexes particles.
        int cont = Texturizer.instance.configs.prefs[3*Home.character + Texturizer.GetRuneLayer(Home.character)].content;
        particles[cont].SetActive(true);
        particles[cont].GetComponent<ParticleSystem>().Play();
    }
}
