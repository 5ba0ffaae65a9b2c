// Stand-in for Voxel Busters' sharing service (the OS share sheet): records each sheet shown
// and answers that it was closed.
using System.Collections.Generic;

namespace VoxelBusters.NativePlugins
{
	public class Sharing
	{
		public delegate void SharingCompletion(eShareResult result);

		// Every sheet shown, oldest first.
		public readonly List<ShareSheet> shown = new List<ShareSheet>();

		public void ShowView(ShareSheet sheet, SharingCompletion onCompletion)
		{
			shown.Add(sheet);
			if (onCompletion != null)
				onCompletion(eShareResult.CLOSED);
		}
	}
}
