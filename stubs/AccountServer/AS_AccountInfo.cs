// Stand-in for the Account System plug-in's account: the fields of one account row and its
// custom info, filled by the registration form or a download.
public class AS_AccountInfo
{
	public AS_MySQLField[] fields = new AS_MySQLField[0];
	public AS_CustomInfo customInfo = new AS_CustomInfo();
}
