// Stand-in for the Unity engine: the SceneManagement namespace (imported by the code, nothing in it is called).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
