// The start: the race scene, built as Unity's scene file would hold it.
using UnityEngine;

public static class RaceScene
{
	public static void Build()
	{
	}
}
