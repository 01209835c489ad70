// The start: the intro scene, built as Unity's scene file would hold it.
using UnityEngine;

public static class IntroScene
{
	public static void Build()
	{
	}
}
