using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's games, and the size, position and scale of the lobby's objects per orientation,
/// from the games data file.
/// </summary>
public class GamesManager
{
	public static List<GameItem> GetConfigs()
	{
		return Load().Games;
	}

	public static List<ItemViewParam> GetViewParams(ScreenOrientation orientation)
	{
		return orientation == ScreenOrientation.Landscape ? Load().Landscape : Load().Portrait;
	}

	private static GamesData Load()
	{
		return ConfigSerializer.Fill(new GamesData(), JSONObject.Create(Resources.Load<TextAsset>("games").text));
	}

	private class GamesData
	{
		public List<GameItem> Games { get; set; }
		public List<ItemViewParam> Landscape { get; set; }
		public List<ItemViewParam> Portrait { get; set; }
	}
}
