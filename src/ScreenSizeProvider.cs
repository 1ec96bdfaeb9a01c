/*
 * Static properties returning Unity's current screen height and width, read live on each access.
 */
using UnityEngine;

public class ScreenSizeProvider
{
	public static int ScreenHeightValue
	{
		get
		{
			return Screen.height;
		}
	}

	public static int ScreenWidthValue
	{
		get
		{
			return Screen.width;
		}
	}
}
