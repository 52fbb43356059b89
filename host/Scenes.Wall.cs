// host/: the Wall level.
using UnityEngine;

public static partial class Scenes
{
	// The Wall: Henry climbs a wall 800 wide (x from -400 to 400) from its foot up to the endline that LevelScaling places;
	// WallBehaviour hangs balconies, windows, bricks, lines, coins and falling pots on it.
	static void Wall()
	{
		View(new Rect(-640, 0, 1280, 800));
		Camera camera = LevelCamera(0, 420);
		camera.gameObject.AddComponent<LevelScaling>();
		Armature climber = Climber(0, 200);
		WallBehaviour wall = camera.gameObject.AddComponent<WallBehaviour>();
		wall.player = climber.gameObject;
		wall.wallcont = new OTContainer("wall");
		camera.gameObject.AddComponent<Smooth2dCameray>().target = climber.gameObject;
		climber.swipecontrols = SwipeControlsObject();
		climber.dbutton = DoubleButton("UP", string.Empty).gameObject;
		PauseMenuObject();
		Sprite<OTSprite>("endline", 0, 0, 800, 20).gameObject.AddComponent<BoxCollider>();

		foreach (var (name, width, height) in new[] { ("TrackTile", 800f, 3390f), ("balcony", 300f, 120f), ("window", 140f, 180f), ("bricks", 160f, 100f), ("line", 800f, 8f) })
		{
			OTSprite sprite = Sprite<OTSprite>(name, 0, 0, width, height);
			sprite.gameObject.AddComponent<BoxCollider>();
			Prototype(sprite.gameObject);
		}
		CoinPrototype();
		OTAnimatingSprite pot = Sprite<OTAnimatingSprite>("Pot", 0, 0, 80, 80);
		pot.animation = new OTAnimation("pot").Frameset("Fall", 8, "pot0", "pot1").Frameset("Break", 8, "potbreak0", "potbreak1", "potbreak2", "potbreak3");
		pot.gameObject.AddComponent<Pot>();
		pot.gameObject.AddComponent<SphereCollider>();
		Prototype(pot.gameObject);
	}

	// "Character": Armature with its five children, the arms (0, 1), the body "MainBody" (2, with the collider that pots
	// and the Armature's triggers meet) and the legs (3, 4); each limb is an upper sprite with the lower one as its child.
	static Armature Climber(float x, float y)
	{
		GameObject character = Obj("Character");
		character.transform.position = new Vector3(x, y, -1);
		Armature armature = character.AddComponent<Armature>();
		armature.LeftUpperArm = Limb("LeftUpperArm", "LeftLowerArm", x - 52, y + 35, 70, character.transform);
		armature.RightUpperArm = Limb("RightUpperArm", "RightLowerArm", x + 52, y + 35, 70, character.transform);
		armature.MainBody = Sprite<OTSprite>("MainBody", x, y, 80, 140, character.transform);
		armature.MainBody.gameObject.AddComponent<BoxCollider>();
		armature.LeftUpperLeg = Limb("LeftUpperLeg", "LeftLowerLeg", x - 22, y - 105, -70, character.transform);
		armature.RightUpperLeg = Limb("RightUpperLeg", "RightLowerLeg", x + 22, y - 105, -70, character.transform);
		armature.LeftLowerArm = armature.LeftUpperArm.transform.GetChild(0).GetComponent<OTSprite>();
		armature.RightLowerArm = armature.RightUpperArm.transform.GetChild(0).GetComponent<OTSprite>();
		armature.LeftLowerLeg = armature.LeftUpperLeg.transform.GetChild(0).GetComponent<OTSprite>();
		armature.RightLowerLeg = armature.RightUpperLeg.transform.GetChild(0).GetComponent<OTSprite>();
		return armature;
	}

	// An upper limb 26 wide, with the lower limb (its child, so measured in its size) one length further: up for an arm, down for a leg.
	static OTSprite Limb(string upper, string lower, float x, float y, float length, Transform parent)
	{
		OTSprite limb = Sprite<OTSprite>(upper, x, y, 26, Mathf.Abs(length), parent);
		Sprite<OTSprite>(lower, x, y + length, 1, 1, limb.transform);
		return limb;
	}
}
