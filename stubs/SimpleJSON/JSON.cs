// Stand-in for the SimpleJSON parser: CloudSequencePopup.cs imports the namespace and calls
// nothing, so this empty class only makes the namespace exist in the stand-in assembly.
namespace SimpleJSON
{
	public static class JSON
	{
	}
}
