// The start: the splash scene, built as Unity's scene file would hold it.
using UnityEngine;

public static class SplashScene
{
	public static void Build()
	{
	}
}
