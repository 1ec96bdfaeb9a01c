using UnityEngine.SceneManagement;

/// <summary>
/// Loads the start scene, the lobby unless another is named, and asks for the casino.
/// </summary>
public class SceneLoader
{
	private static string startScene;

	public static void Initialize(string scene)
	{
		startScene = scene ?? "loader";
	}

	public static void LoadStartScene()
	{
		SceneManager.LoadScene(startScene);
		EventDispatcher.Dispatch(EventDispatcher.OpenCasinoRequested, null);
	}
}
