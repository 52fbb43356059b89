// host/: the Map and MissionMap scenes and the five level introductions.
using UnityEngine;

public static partial class Scenes
{
	// Free roam: the Map (a copy of DataSOurce's Map prefab), the Main Camera that drags over it, and the lock prototype.
	static void Map()
	{
		Camera camera = MainCamera();
		camera.transform.position = new Vector3(0, 0, -1000);
		camera.gameObject.AddComponent<CameraMap>();
		View(new Rect(-1100, -1200, 2200, 2400));
		Prototype(Sprite<OTSprite>("lock", 0, 0, 40, 40).gameObject);
		GameObject map = (GameObject)Object.Instantiate(mapPrefab);
		map.name = "Map";
	}
	static void MissionMap() { }
	static void TownDesc() { }
	static void ForrestDesc() { }
	static void WallDesc() { }
	static void HighwayDesc() { }
	static void VaultDesc() { }
}
