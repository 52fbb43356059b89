// host/: the two vault levels.
using UnityEngine;

public static partial class Scenes
{
	// The guard's footprints over the floor: Vault1Behaviour lays the tiles over the middle three quarters of the screen,
	// walks the guard's route and reads the tile that TileBehaviour says was tapped; HUD keeps the alarm's tries.
	static void Vault1()
	{
		Camera camera = LevelCamera(0, 0);
		camera.gameObject.AddComponent<Vault1Behaviour>();
		camera.gameObject.AddComponent<LevelScaling>();
		PauseMenuObject();
		OTSprite tile = Sprite<OTSprite>("FloorTile", 0, 0, 1, 1);
		tile.gameObject.AddComponent<TileBehaviour>();
		tile.gameObject.AddComponent<BoxCollider>();
		Prototype(tile.gameObject);
		Prototype(Sprite<OTSprite>("GuardFootstep", 0, 0, 1, 1).gameObject);
		Prototype(Sprite<OTSprite>("PlayerFootstep", 0, 0, 1, 1).gameObject);
	}

	// The code wheel: Mulos turns as it is dragged, ticks at each number and shows on the sound indicator
	// whether the number is the code's; the double button's first button enters the code.
	static void Vault2()
	{
		Camera camera = MusicCamera(0, 0);
		OTAnimatingSprite indicator = Sprite<OTAnimatingSprite>("SoundIndicator", 400, -70, 120, 120);
		indicator.animation = new OTAnimation("soundindicator")
			.Frameset("Idle", 2, "idle0", "idle1")
			.Frameset("right", 10, "right0", "right1", "right2", "right3")
			.Frameset("wrong", 10, "wrong0", "wrong1", "wrong2", "wrong3");
		ButtonBehaviour buttons = DoubleButton("OPEN", string.Empty);
		OTSprite wheel = Sprite<OTSprite>("Mulos", 0, -70, 500, 500);
		Mulos mulos = wheel.gameObject.AddComponent<Mulos>();
		mulos.dbutton = buttons.gameObject;
		mulos.soundindi = indicator.gameObject;
		mulos.fontsf = new Font("agentfont");
		wheel.gameObject.AddComponent<AudioSource>().clip = new AudioClip("tick", 0.2f);
		PauseMenuObject();
		camera.gameObject.AddComponent<LevelScaling>();
	}
}
