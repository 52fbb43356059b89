// host/: the Town and forrest levels.
// The ground is at y -380: the agent (91 x 271) stands 125 above the pavement's y (AgentController), his collider's foot
// 3.7 below it, which the pavement's thin collider (InitPavment: 0.35 or 0.4 of its height, below its middle) must reach;
// he jumps 380 higher. Hydrants stand at worldBounds.yMin + 55 (Decoration), traps, trunks and rocks at -360, -340 and -300
// (ForrestInit), coins between -300 and 150; the first track tile is at 8120, the next ones 17280 apart (LevelScaling).
using UnityEngine;

public static partial class Scenes
{
	const float PavementY = -370;

	static void Town()
	{
		Camera camera = RunLevel();
		camera.gameObject.AddComponent<Decoration>();

		GameObject badGuy = Enemy("BadGuy", 91, 271, new OTAnimation("BadGuyArm").Frameset("punch", 8, "punch 01", "punch 02", "punch 03").Frameset("arm", 1, "arm"));
		badGuy.tag = "enemy";
		badGuy.AddComponent<BadGuyController>();
		Prototype(badGuy);
		Prototype(Sprite<OTSprite>("Krounos", 0, 0, 60, 110).gameObject);
		// A hole in the pavement: ColliderRemainer keeps its collider a strip at its foot, where the running agent's feet are.
		OTSprite hole = Sprite<OTSprite>("Hole", 0, -330, 200, 100);
		hole.gameObject.AddComponent<BoxCollider>();
		hole.gameObject.AddComponent<ColliderRemainer>();
		Prototype(hole.gameObject);
	}

	static void Forrest()
	{
		Camera camera = RunLevel();
		camera.gameObject.AddComponent<ForrestInit>();

		GameObject bear = Enemy("Bear", 200, 300, new OTAnimation("BearArm").Frameset("punch", 8, "slap 1", "slap 2", "slap 3", "slap 4"));
		bear.AddComponent<BearController>();
		Prototype(bear);
		// A tree: the agent lands on its crown, out of reach of a run on the pavement, within a jump's.
		OTSprite tree = Sprite<OTSprite>("Tree", 0, 0, 400, 840);
		tree.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.75f, 0.1f, 1);
		Prototype(tree.gameObject);
		OTSprite rock = Sprite<OTSprite>("Rock", 0, 0, 150, 160);
		rock.gameObject.AddComponent<BoxCollider>();
		Prototype(rock.gameObject);
		// Low: a jump from it must still rise 380, and the jump's rise (a sine of the height above the pavement) stops 570 above the pavement.
		OTSprite trunk = Sprite<OTSprite>("Trunk", 0, 0, 200, 60);
		trunk.gameObject.AddComponent<BoxCollider>();
		trunk.gameObject.AddComponent<Empodio>();
		Prototype(trunk.gameObject);
		OTAnimatingSprite trap = Sprite<OTAnimatingSprite>("Trap", 0, 0, 120, 40);
		trap.animation = new OTAnimation("Trap").Frameset("Traping", 8, "trap01", "trap02", "trap03");
		trap.gameObject.AddComponent<BoxCollider>();
		trap.gameObject.AddComponent<Trap>();
		Prototype(trap.gameObject);
	}

	// What both levels hold: the camera, the view, the track, the pavement, the start and end lines, the agent, his controls,
	// the pause menu, and the prototypes of the track tiles, the coins, the tazer and the enemies' walk.
	static Camera RunLevel()
	{
		Camera camera = LevelCamera(120, 0);
		camera.gameObject.AddComponent<LevelScaling>();
		camera.gameObject.AddComponent<BadGuysInstaniate>();
		View(new Rect(-520, -400, 17280, 800));

		Sprite<OTSprite>("Track Tile", 8120, 0, 17280, 800);
		Prototype(Sprite<OTSprite>("Track Tile", 0, 0, 17280, 800).gameObject);
		// As long as the longest level's six tiles.
		OTSprite pavement = Sprite<OTSprite>("Pavement", 51320, PavementY, 103680, 8);
		pavement.tag = "Pavement";
		pavement.gameObject.AddComponent<BoxCollider>();
		pavement.gameObject.AddComponent<InitPavment>();
		foreach (var (name, x) in new[] { ("startline", -500f), ("endline", 0f) })
		{
			GameObject line = Obj(name);
			line.transform.position = new Vector3(x, 0, 0);
			line.AddComponent<BoxCollider>().size = new Vector3(20, 800, 10);
		}

		GUITexture stick = Obj("Joystick").AddComponent<GUITexture>();
		stick.texture = new Texture("joystick");
		stick.transform.position = new Vector3(0.05f, 0.05f, 0);
		stick.gameObject.AddComponent<MineVJ>();
		ButtonBehaviour buttons = DoubleButton("JUMP", "SHOOT");

		OTAnimatingSprite agent = Sprite<OTAnimatingSprite>("character", -80, PavementY + 125, 91, 271);
		agent.tag = "Player";
		agent.gameObject.AddComponent<BoxCollider>();
		AgentController controller = agent.gameObject.AddComponent<AgentController>();
		controller.joystick = stick.gameObject;
		controller.buttoncontrol = buttons.gameObject;
		controller.normal = new OTContainer("agent");
		controller.invisible = new OTContainer("invisibleagent");
		controller.normalanim = AgentAnimation("agent");
		controller.invisanim = AgentAnimation("invisibleagent");
		camera.gameObject.AddComponent<SmoothCamera2d>().target = agent.gameObject;

		PauseMenuObject();
		CoinPrototype();
		OTSprite tazer = Sprite<OTSprite>("TazerRifle", 0, 0, 60, 20);
		tazer.gameObject.AddComponent<Tazer>();
		tazer.gameObject.AddComponent<BoxCollider>();
		Prototype(tazer.gameObject);
		new OTAnimation("BlackAgentWalk").Frameset("walk", 12, "walk01", "walk02", "walk03", "walk04", "walk05", "walk06")
			.Frameset("dead", 8, "dead01", "dead02", "dead03", "dead04").Frameset("tazzed", 8, "tazzed01", "tazzed02", "tazzed03", "tazzed04", "tazzed05", "tazzed06");
		return camera;
	}

	static OTAnimation AgentAnimation(string name)
	{
		return new OTAnimation(name).Frameset("Idle", 2, "idle01", "idle02").Frameset("Idle0", 1, "lying").Frameset("Idle1", 1, "hurt")
			.Frameset("Idle2", 4, "shoot01", "shoot02").Frameset("Run", 16, "run01", "run02", "run03", "run04", "run05", "run06", "run07", "run08")
			.Frameset("Jump", 0, "jump01", "jump02", "jump03");
	}

	// An enemy walking on the pavement: a collider on its root (whose name the agent and the tazer read), its body
	// (child 0, a sprite with a collider) and its arm (child 1, whose child sprite punches).
	static GameObject Enemy(string name, float width, float height, OTAnimation arm)
	{
		GameObject enemy = Obj(name);
		float y = PavementY - 10 + height / 2;
		enemy.transform.position = new Vector3(0, y, 0);
		enemy.AddComponent<BoxCollider>().size = new Vector3(0.8f * width, 0.8f * height, 10);
		OTAnimatingSprite body = Sprite<OTAnimatingSprite>("Body", 0, y, width, height, enemy.transform);
		body.gameObject.AddComponent<BoxCollider>();
		OTAnimatingSprite armSprite = Sprite<OTAnimatingSprite>("ArmSprite", -width / 2, y + height / 6, 80, 30, Obj("Arm", enemy.transform).transform);
		armSprite.animation = arm;
		return enemy;
	}
}
