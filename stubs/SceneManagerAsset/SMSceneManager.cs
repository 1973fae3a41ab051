// Stand-in for the "Scene Manager" asset (SMSceneManager and its configuration): LoadScreen loads the named scene through the engine's SceneManager, without a transition effect.
using UnityEngine.SceneManagement;

public class SMSceneConfiguration
{
}

public static class SMSceneConfigurationLoader
{
	public static SMSceneConfiguration LoadActiveConfiguration(string name)
	{
		return new SMSceneConfiguration();
	}
}

public class SMLevelProgress
{
}

public class SMSceneManager
{
	public SMSceneManager(SMSceneConfiguration configuration)
	{
	}

	public SMLevelProgress LevelProgress { get; set; }

	public string TransitionPrefab { get; set; }

	public void LoadScreen(string screenId)
	{
		SceneManager.LoadScene(screenId, LoadSceneMode.Single);
	}
}
