// Stand-in for Voxel Busters' example scripts: SocialSins.cs imports their namespace but uses
// none of them, so this empty class only makes the namespace exist in the stand-in assembly.
namespace VoxelBusters.NativePlugins.Examples
{
	public static class ExamplesNamespace
	{
	}
}
