/*
 * Promo code entry screen. Show clears the field and message, Continue sends the trimmed text to
 * CodeStats, and CodeStats later calls Success or Failure here to update the message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Code : Section {

	private InputField field;
	private Text message;

	public Color text1;
	public Color text2;

	public override void Show () {
		// Child components are cached on the first Show, and CodeStats subscribes to server events
		// at that same moment.
		if (field == null) {
			field = transform.Find ("InputField").GetComponent<InputField>();
			message = transform.Find("message").GetComponent<Text>();
			CodeStats.Initialize();
		}
		field.text = string.Empty;
		message.text = string.Empty;
		message.color = text1;
		base.Show ();
	}

	public void Failure () {
		message.text = Localization.GetText (196);
		message.color = text2;
	}

	public void Success () {
		message.text = Localization.GetText(195);
		Hide();
		message.color = text1;
	}

	public void Continue () {
		string code = field.text;
		code = code.Trim ();
		CodeStats.Redeem (code);
	}

	public void BackButton () {
		Hide ();
	}
}
