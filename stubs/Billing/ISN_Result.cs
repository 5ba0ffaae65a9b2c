// Stand-in for the iOS Native plug-in's result (billing and Game Center calls).
using SA.Common.Models;

public class ISN_Result : Result
{
	public ISN_Result(bool succeeded) : base(succeeded ? null : new Error(0, "Failed"))
	{
	}

	public ISN_Result(Error error) : base(error)
	{
	}
}
