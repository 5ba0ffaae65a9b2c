// Stand-in for the Supersonic (ironSource) SDK's error: why an ad could not be served.
public class SupersonicError
{
	public readonly int code;
	public readonly string description;

	public SupersonicError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}
}
