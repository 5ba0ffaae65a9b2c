// Stand-in for the Account System plug-in's account field: one named column of an account row.
public class AS_MySQLField
{
	public string name;
	public string stringValue;

	public AS_MySQLField(string name, string stringValue)
	{
		this.name = name;
		this.stringValue = stringValue;
	}
}
