// host/: the intro and the menu scenes.
using UnityEngine;

public static partial class Scenes
{
	// The intro: IntroAnim drops the studio's logo in, plays the camera's sound and goes on to InitialMenu.
	static void Menutest()
	{
		MainCamera().gameObject.AddComponent<AudioSource>().clip = new AudioClip("intro", 1.5f);
		GameObject intro = Obj("Intro");
		intro.AddComponent<GUITexture>().texture = new Texture("studiologo");
		intro.AddComponent<IntroAnim>();
	}

	static void InitialMenu()
	{
		MainCamera();
		MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.logo = new Texture("logo");
		menu.MenuMusica = menuMusic;
		menu.GeneralButton.fontSize = 60;
	}
	// The menu after PLAY: the money, the ways to the maps, the Shop, the GadgetMaker and the ID hunt.
	static void MainMenu()
	{
		MainCamera();
		Menu menu = Obj("Menu").AddComponent<Menu>();
		menu.coin = new Texture("coin");
		menu.MenuMusica = menuMusic;
		menu.GeneralButton.fontSize = 60;
		menu.Money.fontSize = 40;
	}

	static void Achievments()
	{
		MainCamera();
		Achievments achievments = Obj("Achievments").AddComponent<Achievments>();
		achievments.MenuMusica = menuMusic;
		achievments.bronze = new Texture("bronze");
		achievments.silver = new Texture("silver");
		achievments.gold = new Texture("gold");
		achievments.platinum = new Texture("platinum");
		achievments.Textstyle.fontSize = 100;
	}

	static void Shop()
	{
		MainCamera();
		Shop shop = Obj("Shop").AddComponent<Shop>();
		shop.coin = new Texture("coin");
		shop.Money.fontSize = 40;
		shop.BuyButton.fontSize = 100;
		shop.DescriptionButton.fontSize = 100;
	}

	static void GadgetMaker()
	{
		MainCamera();
		GadgetMakerBehaviour maker = Obj("GadgetMaker").AddComponent<GadgetMakerBehaviour>();
		maker.speech.fontSize = 50;
		maker.buttons.fontSize = 50;
	}

	static void IDHunt()
	{
		MainCamera();
		Obj("IDHunt").AddComponent<IDHunt>().styling.fontSize = 100;
	}
}
