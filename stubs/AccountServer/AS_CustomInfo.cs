// Stand-in for the Account System plug-in's custom account info: kept in the account's
// "custominfo" field.
public class AS_CustomInfo
{
	public string entryGame = string.Empty;
}
