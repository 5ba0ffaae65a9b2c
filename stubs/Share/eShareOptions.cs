// Stand-in for Voxel Busters' share-sheet service options (apps to leave out of the sheet). The
// game never excludes one, so no option is listed.
namespace VoxelBusters.NativePlugins
{
	public enum eShareOptions
	{
	}
}
