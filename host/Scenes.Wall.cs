// host/: the Wall level.
using UnityEngine;

public static partial class Scenes
{
	static void Wall() { }
}
