/*
 * Holds the game's settings as static fields; Load fills them from SaveCentral and PlayerPrefs,
 * and Save writes each one back under the same key and store.
 */
using UnityEngine;

public static class Options
{
	public static bool music;

	public static bool sound;

    /// <summary>
    /// Reads always give false and assignments are dropped, so Save always stores 0 under "smooth".
    /// </summary>
    public static bool smooth
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

	public static float sensitivity;

	public static int language;

	public static void Load()
	{
		music = SaveCentral.GetBool("music");
		sound = SaveCentral.GetBool("sound");
		smooth = (PlayerPrefs.GetInt("smooth", 0) == 0)? false : true;
		language = SaveCentral.GetInt("language");
		// Sensitivity falls back to 0.5 when nothing is stored yet.
		sensitivity = PlayerPrefs.GetFloat("sensitivity", .5f);
    }

	public static void Save()
	{
		SaveCentral.SetBool("music", music, false);
		SaveCentral.SetBool("sound", sound, false);
		PlayerPrefs.SetInt("smooth", smooth? 1 : 0);
		SaveCentral.SetInt("language", language, false);
		PlayerPrefs.SetFloat("sensitivity", sensitivity);
	}

	public const int maxLanguages = 8;

	public static int sCount = 10;
}
