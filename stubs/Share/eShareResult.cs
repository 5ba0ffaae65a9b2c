// Stand-in for Voxel Busters' share-sheet outcome.
namespace VoxelBusters.NativePlugins
{
	public enum eShareResult
	{
		CLOSED
	}
}
