// host/: the Highway level.
using UnityEngine;

public static partial class Scenes
{
	static void Highway() { }
}
