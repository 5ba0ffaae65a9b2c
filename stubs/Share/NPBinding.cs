// Stand-in for Voxel Busters' Native Plugins entry point: its UI and sharing services.
namespace VoxelBusters.NativePlugins
{
	public static class NPBinding
	{
		static readonly UI ui = new UI();
		static readonly Sharing sharing = new Sharing();

		public static UI UI { get { return ui; } }
		public static Sharing Sharing { get { return sharing; } }
	}
}
