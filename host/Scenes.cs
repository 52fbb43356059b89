// host/: the game's scenes, built in code in their plainest working form (no scene files, no art: textures, fonts and
// sounds are blank named placeholders), registered by the names the scripts load them by.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static readonly Dictionary<string, Action> all = new Dictionary<string, Action>
	{
		{ "Loading", Loading }, { "Menutest", Menutest }, { "InitialMenu", InitialMenu }, { "MainMenu", MainMenu },
		{ "Achievments", Achievments }, { "Shop", Shop }, { "GadgetMaker", GadgetMaker }, { "IDHunt", IDHunt },
		{ "Map", Map }, { "MissionMap", MissionMap },
		{ "TownDesc", TownDesc }, { "forrestDesc", ForrestDesc }, { "WallDesc", WallDesc }, { "HighwayDesc", HighwayDesc }, { "VaultDesc", VaultDesc },
		{ "Town", Town }, { "forrest", Forrest }, { "Wall", Wall }, { "Highway", Highway }, { "Vault1", Vault1 }, { "Vault2", Vault2 },
	};

	// The prefabs that scripts are given: assets out of every scene, built once a run.
	static GameObject menuMusic, mapPrefab;

	public static void Register(bool promo)
	{
		LayerMask.Register(8, "city");
		Runtime.Build(() =>
		{
			menuMusic = Runtime.Asset(MenuMusicPrefab());
			mapPrefab = Runtime.Asset(MapPrefab());
		});
		foreach (KeyValuePair<string, Action> scene in all)
		{
			Action build = scene.Value;
			Runtime.RegisterScene(scene.Key, () =>
			{
				// Each scene holds the SaveManager prefab too: the one kept from an earlier scene saves, and DataSOurce destroys this one.
				if (build != Loading) SaveManager();
				build();
				// A promo build holds an object with Capturing in each scene.
				if (promo) Obj("Capturing").AddComponent<Capturing>();
			});
		}
	}

	// The first scene: the loading bar, the SaveManager, and LoadBehaviour going on to Menutest.
	static void Loading()
	{
		MainCamera();
		SaveManager();
		GameObject loader = Obj("Loading");
		Obj("Background", loader.transform);
		Obj("Logo", loader.transform);
		GUITexture bar = Obj("Bar", loader.transform).AddComponent<GUITexture>();
		bar.texture = new Texture("loadingbar");
		bar.transform.position = new Vector3(0.5f, 0.1f, 0);
		loader.AddComponent<LoadBehaviour>();
	}

	// The object that keeps the progress: DataSOurce, saved as XML by SaveLoad.
	public static void SaveManager()
	{
		GameObject manager = Obj("SaveManager");
		manager.tag = "SaveManager";
		manager.AddComponent<DataSOurce>().map = mapPrefab;
		manager.AddComponent<SaveLoad>();
	}

	static GameObject MenuMusicPrefab()
	{
		GameObject music = Obj("MenuMusica");
		Music(music, "menumusic");
		return music;
	}

	// A looping tune that starts when its object wakes.
	static void Music(GameObject go, string clip)
	{
		AudioSource music = go.AddComponent<AudioSource>();
		music.clip = new AudioClip(clip, 120);
		music.loop = true;
		music.playOnAwake = true;
	}

	// The Map: a root with MapBehaviour whose first child holds the countries, each an OTSprite with CountryBehaviour
	// whose children are its cities (OTSprite, CitiesBehaviour, BoxCollider, layer "city").
	static GameObject MapPrefab()
	{
		GameObject map = Obj("Map");
		MapBehaviour behaviour = map.AddComponent<MapBehaviour>();
		behaviour.Background = new Texture("mapbackground");
		behaviour.MenuMusica = menuMusic;
		behaviour.RecordStyle.fontSize = 40;
		Transform countries = Obj("Countries", map.transform).transform;
		foreach (var (country, cities) in MapData.Countries)
		{
			OTSprite countrySprite = Sprite<OTSprite>(country, cities[0].x, cities[0].y, 1, 1, countries);
			countrySprite.alpha = 0;
			countrySprite.depth = 10;
			countrySprite.gameObject.AddComponent<CountryBehaviour>();
			for (int i = 0; i < cities.Length; i++)
			{
				OTSprite citySprite = Sprite<OTSprite>(cities[i].name, cities[i].x, cities[i].y, 40, 40, countrySprite.transform);
				citySprite.gameObject.layer = LayerMask.NameToLayer("city");
				citySprite.alpha = 0;
				CitiesBehaviour city = citySprite.gameObject.AddComponent<CitiesBehaviour>();
				city.description = cities[i].description;
				city.Capital = i == 0;
				citySprite.gameObject.AddComponent<BoxCollider>();
			}
		}
		return map;
	}

	// What the levels share: the main camera with its music and HUD on its first child, the pause menu,
	// the on-screen double button, the swipe controls and the coin prototype.
	static Camera MusicCamera(float x, float y)
	{
		Camera camera = MainCamera(x, y);
		Music(camera.gameObject, "levelmusic");
		return camera;
	}

	static Camera LevelCamera(float x, float y)
	{
		Camera camera = MusicCamera(x, y);
		HUD hud = Obj("HUD", camera.transform).AddComponent<HUD>();
		hud.life = new Texture("life");
		return camera;
	}

	static PauseMenu PauseMenuObject()
	{
		PauseMenu menu = Obj("PauseMenu").AddComponent<PauseMenu>();
		menu.bg = new Texture("menubackground");
		menu.coin = new Texture("coin");
		menu.Money.fontSize = 40;
		return menu;
	}

	// ButtonBehaviour: two GUITexture children, the jump and the shoot button, each with a GUIText child.
	static ButtonBehaviour DoubleButton(string jump, string shoot)
	{
		GameObject buttons = Obj("DoubleButton");
		foreach (var (name, x, text) in new[] { ("JumpButton", 0.78f, jump), ("ShootButton", 0.89f, shoot) })
		{
			GUITexture texture = Obj(name, buttons.transform).AddComponent<GUITexture>();
			texture.texture = new Texture(name.ToLower());
			texture.transform.position = new Vector3(x, 0.05f, 0);
			GUIText label = Obj(name + "Text", texture.transform).AddComponent<GUIText>();
			label.text = text;
			label.font = new Font("agentfont");
		}
		return buttons.AddComponent<ButtonBehaviour>();
	}

	static GameObject SwipeControlsObject()
	{
		GameObject swipe = Obj("SwipeControls");
		swipe.AddComponent<SwipeControls>();
		return swipe;
	}

	static GameObject CoinPrototype()
	{
		OTSprite coin = Sprite<OTSprite>("Coin", 0, 0, 60, 60);
		coin.gameObject.AddComponent<Coin>();
		coin.gameObject.AddComponent<SphereCollider>();
		return Prototype(coin.gameObject);
	}

	// Helpers for building: an object (placed in its parent's space), the main camera, a sprite, the view, a prototype.
	static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = new Vector3(1, 1, 1);
		}
		return go;
	}

	static Camera MainCamera(float x = 0, float y = 0)
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(x, y, -10);
		return go.AddComponent<Camera>();
	}

	static T Sprite<T>(string name, float x, float y, float width, float height, Transform parent = null) where T : OTSprite, new()
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, go.transform.position.z);
		T sprite = go.AddComponent<T>();
		sprite.size = new Vector2(width, height);
		return sprite;
	}

	static OTView View(Rect worldBounds)
	{
		OTView view = Obj("View").AddComponent<OTView>();
		view.worldBounds = worldBounds;
		OT.view = view;
		return view;
	}

	static GameObject Prototype(GameObject go)
	{
		OT.RegisterPrototype(go);
		return go;
	}
}
