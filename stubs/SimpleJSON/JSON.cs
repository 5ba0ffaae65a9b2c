// Stand-in for the SimpleJSON parser: CloudSequencePopup.cs imports the namespace and calls
// nothing; parsing hands on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JsonNode Parse(string json)
		{
			return JsonNode.Parse(json);
		}
	}
}
