using UnityEngine;

public class ResourcesManager
{
	public static Sprite GetIcon(string name)
	{
		return Resources.Load<Sprite>("Icons/" + name);
	}

	public static GameObject GetWebViewPrefab()
	{
		return Resources.Load<GameObject>("Prefabs/UniWebView");
	}
}
