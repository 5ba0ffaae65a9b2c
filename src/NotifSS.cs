/// <summary>
/// Local notifications. No notification service runs in this build, so a launch never comes from
/// one: the way from the results screen into the menus is always the pinatas waiting, then the
/// rate prompt and home (PinataSection goes straight on to the rate prompt when there are none).
/// </summary>
public static class NotifSS
{
	public static void CheckLaunch()
	{
		StoreGeneral.instance.pinata_C.Show();
	}
}
