// host/: the Town and forrest levels.
using UnityEngine;

public static partial class Scenes
{
	static void Town() { }
	static void Forrest() { }
}
