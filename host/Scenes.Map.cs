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

	// The same map, and the informer: MissionBehaviour on an object of its own, made after the map so that the cities
	// have started (and know whether they are locked) when it looks for the mission's route.
	static void MissionMap()
	{
		Map();
		MissionBehaviour mission = Obj("Mission").AddComponent<MissionBehaviour>();
		mission.textstyle.fontSize = 25;
		mission.textstyle.wordWrap = true;
		mission.buttonstyle.normal.background = new Texture("informer");
		mission.passport.normal.background = new Texture("passport");
	}

	// The introductions: each its pages' textures, and the "(TAP TO CONTINUE)" style at the size that its loop shrinks from.
	static void TownDesc()
	{
		MainCamera();
		TownSesc intro = Obj("TownDesc").AddComponent<TownSesc>();
		intro.tex1 = new Texture("towndesc1");
		intro.tex2 = new Texture("towndesc2");
		intro.tex3 = new Texture("towndesc3");
		intro.style.fontSize = 100;
	}

	static void ForrestDesc()
	{
		MainCamera();
		ForrestDesc intro = Obj("forrestDesc").AddComponent<ForrestDesc>();
		intro.tex1 = new Texture("forrestdesc1");
		intro.tex2 = new Texture("forrestdesc2");
		intro.tex3 = new Texture("forrestdesc3");
		intro.style.fontSize = 100;
	}

	static void WallDesc()
	{
		MainCamera();
		WallDesc intro = Obj("WallDesc").AddComponent<WallDesc>();
		intro.tex1 = new Texture("walldesc");
		intro.style.fontSize = 100;
	}

	static void HighwayDesc()
	{
		MainCamera();
		HighwayDesc intro = Obj("HighwayDesc").AddComponent<HighwayDesc>();
		intro.tex1 = new Texture("highwaydesc");
		intro.style.fontSize = 100;
	}

	static void VaultDesc()
	{
		MainCamera();
		VaultDesc intro = Obj("VaultDesc").AddComponent<VaultDesc>();
		intro.tex1 = new Texture("vaultdesc1");
		intro.tex2 = new Texture("vaultdesc2");
		intro.tex3 = new Texture("vaultdesc3");
		intro.style.fontSize = 100;
	}
}
