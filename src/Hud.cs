using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD: score, souls and distance, the energy meter under "jumpArrows" (where picked
/// souls fly to), a message at every thousand metres, the pause button, and the logo that shows
/// only on screenshots.
/// </summary>
public class Hud : Section {
	public GameObject logo;
	/// <summary>
	/// Seconds the current message still shows; the tutorial holds its hints meanwhile.
	/// </summary>
	public float mesTime;

	const float milestone = 1000f;
	const float mesLength = 1.5f;

	Text score, souls, distance, mes;
	Image bar;
	int lastMilestone;

	void Update() {
		if(score == null) {
			score = transform.Find("score").GetComponent<Text>();
			souls = transform.Find("souls").GetComponent<Text>();
			distance = transform.Find("distance").GetComponent<Text>();
			mes = transform.Find("mes").GetComponent<Text>();
			bar = transform.Find("jumpArrows/bar").GetComponent<Image>();
		}

		float metros = LevelSystem.instance.metros;
		score.text = Control.instance.points.ToString();
		souls.text = Control.instance.total.ToString();
		distance.text = Mathf.FloorToInt(metros).ToString() + "m";
		bar.sprite = Texturizer.instance.bars[Control.ColorIndex];
		bar.transform.localScale = new Vector3(Control.instance.dash, 1f, 1f);

		// A lower count than the last one means a new run.
		int reached = Mathf.FloorToInt(metros / milestone);
		if(reached < lastMilestone) lastMilestone = reached;
		if(reached > lastMilestone) {
			lastMilestone = reached;
			mes.text = Mathf.FloorToInt(reached * milestone).ToString() + "m";
			mesTime = mesLength;
		}

		if(mesTime > 0f) mesTime -= Time.deltaTime;
		mes.gameObject.SetActive(mesTime > 0f);
	}

	public void PauseButton() {
		if(Control.reallyStarted) Control.instance.PauseToggle(true);
	}
}
