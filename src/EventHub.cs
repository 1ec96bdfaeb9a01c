using System;

/// <summary>
/// Waits for the main config. Status 0 means a config came and is not demo, so the casino may
/// open; Ready is raised only then.
/// </summary>
public class EventHub
{
	public bool IsReady { get; private set; }
	public int Status { get; private set; }
	public event Action Ready;

	public void Begin()
	{
		EventDispatcher.AddListener(EventDispatcher.LoadMainConfig, OnLoadMainConfig);
	}

	private void OnLoadMainConfig(object data)
	{
		Config config = data as Config;
		Status = config != null && !config.isDemo ? 0 : 1;
		IsReady = true;
		if (Status == 0 && Ready != null)
		{
			Ready();
		}
	}

	public void Refresh(Action action)
	{
		if (IsReady && Status == 0)
		{
			action();
		}
	}
}
