// Stand-in for the "Scene Manager" asset (SMSceneManager and its configuration): LoadScreen loads the named scene through the engine's SceneManager, without a transition effect.
using UnityEngine.SceneManagement;

public class SMSceneConfiguration
{
	public readonly string name;

	public SMSceneConfiguration(string name)
	{
		this.name = name;
	}
}

public static class SMSceneConfigurationLoader
{
	public static SMSceneConfiguration LoadActiveConfiguration(string name)
	{
		return new SMSceneConfiguration(name);
	}
}

public class SMLevelProgress
{
}

public class SMSceneManager
{
	public readonly SMSceneConfiguration configuration;

	public SMSceneManager(SMSceneConfiguration configuration)
	{
		this.configuration = configuration;
	}

	public SMLevelProgress LevelProgress { get; set; }

	public string TransitionPrefab { get; set; }

	public void LoadScreen(string screenId)
	{
		SceneManager.LoadScene(screenId, LoadSceneMode.Single);
	}
}
