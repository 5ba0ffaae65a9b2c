// Stand-in for Voxel Busters' share sheet: the text to share, the services left out, and whether
// a screenshot is attached.
namespace VoxelBusters.NativePlugins
{
	public class ShareSheet
	{
		public string Text { get; set; }
		public eShareOptions[] ExcludedShareOptions { get; set; }
		public bool HasScreenShot { get; private set; }

		public void AttachScreenShot()
		{
			HasScreenShot = true;
		}
	}
}
