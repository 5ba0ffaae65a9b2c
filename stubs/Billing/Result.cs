// Stand-in for Stan's Assets' common result model (SA.Common.Models): success, or failure with an
// error. Base of the iOS plug-in results.
namespace SA.Common.Models
{
	public class Result
	{
		public Error Error { get; private set; }

		public bool IsSucceeded { get { return Error == null; } }

		public Result()
		{
		}

		public Result(Error error)
		{
			Error = error;
		}
	}
}
