// host/: the Highway level.
using UnityEngine;

public static partial class Scenes
{
	// Three lanes at x = -270, 0 and 270 going up: the bike starts in the middle one with the truck behind it. LevelScaling puts
	// the endline at the level's length and lays "Track Tile"s on from y = 12552 every 8872; HighwayInsta lays the coins and sends
	// the civilian cars; the road's first tile runs from the world's bottom (y = -756) to 8116.
	static void Highway()
	{
		Camera camera = LevelCamera(0, 220);
		View(new Rect(-405, -756, 810, 16216));
		Sprite<OTSprite>("Track Tile", 0, 3680, 810, 8872);

		GameObject swipe = SwipeControlsObject();
		ButtonBehaviour buttons = DoubleButton("BRAKE", "GAS");
		PauseMenuObject();

		OTSprite bike = Sprite<OTSprite>("Character", 0, 0, 90, 200);
		bike.tag = "Player";
		bike.gameObject.AddComponent<BoxCollider>();
		AgentBike agent = bike.gameObject.AddComponent<AgentBike>();
		agent.swipecontrol = swipe;
		agent.dbutton = buttons.gameObject;

		OTSprite truck = Sprite<OTSprite>("BadTruck", 0, -400, 220, 360);
		truck.gameObject.AddComponent<BadCar>();
		truck.gameObject.AddComponent<BoxCollider>();

		Sprite<OTSprite>("endline", 0, 0, 810, 40).gameObject.AddComponent<BoxCollider>();

		camera.gameObject.AddComponent<LevelScaling>();
		camera.gameObject.AddComponent<HighwayInsta>();
		camera.gameObject.AddComponent<Smooth2dCameray>().target = bike.gameObject;

		Prototype(Sprite<OTSprite>("Track Tile", 0, 0, 810, 8872).gameObject);
		CoinPrototype();
		OTSprite civilian = Sprite<OTSprite>("civilian", 0, 0, 140, 280);
		civilian.flipVertical = true; // Civiliancar unflips the oncoming ones (lane -1)
		civilian.gameObject.AddComponent<Civiliancar>();
		civilian.gameObject.AddComponent<BoxCollider>();
		Prototype(civilian.gameObject);
		OTSprite oil = Sprite<OTSprite>("Oil", 0, 0, 120, 120);
		oil.gameObject.AddComponent<BoxCollider>();
		Prototype(oil.gameObject);
	}
}
