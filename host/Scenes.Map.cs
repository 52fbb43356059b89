// host/: the Map and MissionMap scenes and the five level introductions.
using UnityEngine;

public static partial class Scenes
{
	static void Map() { }
	static void MissionMap() { }
	static void TownDesc() { }
	static void ForrestDesc() { }
	static void WallDesc() { }
	static void HighwayDesc() { }
	static void VaultDesc() { }
}
