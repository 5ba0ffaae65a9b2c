// Stand-in for Voxel Busters' native UI service. The popover point only places the iPad share
// popover; with no screen there is nothing to place.
namespace VoxelBusters.NativePlugins
{
	public class UI
	{
		public void SetPopoverPointAtLastTouchPosition()
		{
		}
	}
}
