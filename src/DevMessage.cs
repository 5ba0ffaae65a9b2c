using UnityEngine.UI;

/// <summary>
/// A message from the developers, set in the remote config under "devMessage", shown at launch once
/// the language is known. Then the launch goes on: home, with the pinatas waiting (welcome popup)
/// or the daily reward.
/// </summary>
public class DevMessage : Section
{
	public static void Check()
	{
		string message = ServerConfigs.GetString("devMessage", string.Empty);
		if (!string.IsNullOrEmpty(message))
		{
			StoreGeneral.instance.devMessage_C.Show(message);
		}
		else
		{
			Next();
		}
	}

	public void Show(string _message)
	{
		base.Show();
		transform.Find("message").GetComponent<Text>().text = _message;
	}

	public void Continue()
	{
		Audio.instance.Play(Audio.Clips.Button);
		Hide();
		Next();
	}

	/// <summary>
	/// The rest of the launch: the welcome popup leads to the pinatas (except mode, which ends at
	/// home and the daily reward); without pinatas straight to the daily reward.
	/// </summary>
	private static void Next()
	{
		StoreGeneral.instance.home.Show();
		if (Stats.pinatas > 0)
		{
			StoreGeneral.instance.welcome_C.Show(Stats.pinatas);
		}
		else
		{
			DailyReward.Check();
		}
	}
}
