// Stand-in for Stan's Assets' common error model (SA.Common.Models), carried by plug-in results.
namespace SA.Common.Models
{
	public class Error
	{
		public int Code { get; private set; }
		public string Description { get; private set; }

		public Error(int code, string description)
		{
			Code = code;
			Description = description;
		}
	}
}
