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
	static void MainMenu() { }
	static void Achievments() { }
	static void Shop() { }
	static void GadgetMaker() { }
	static void IDHunt() { }
}
