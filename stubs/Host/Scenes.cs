// Stand-in for the Unity editor's scene and prefab files: lays each one out in code.
using UnityEngine;

public static class Scenes
{
	public static void RegisterPrefabs()
	{
		GameObject gravy = Make("Gravy", "Untagged", 10, 0, 0);
		gravy.AddComponent<Rigidbody2D>().isKinematic = true;
		Box(gravy, 1, 1, true);
		gravy.AddComponent<GravyController>();
		Resources.Register("Prefabs/Gravy", gravy);
		GameObject nom = Make("Nom", "Untagged", 0, 0, 0);
		nom.AddComponent<SpriteRenderer>();
		nom.AddComponent<NomController>();
		nom.AddComponent<DestroyTimer>().destroyTimer = 1;
		Resources.Register("Prefabs/Nom", nom);
		// the sounds only last; nothing is played
		foreach (string sound in new[] { "Jump", "Parry", "Swing" })
		{
			GameObject soundObject = Make(sound, "Untagged", 0, 0, 0);
			soundObject.AddComponent<DestroyTimer>().destroyTimer = 1;
			Resources.Register("Prefabs/Sounds/" + sound, soundObject);
		}
	}

	public static void Build(string level)
	{
		if (level == "MainMenu")
		{
			Make("MainMenu", "Untagged", 0, 0, 0).AddComponent<MainMenuController>();
			GameObject logo = Make("Logo", "Untagged", 0, 0, 2);
			logo.AddComponent<SpriteRenderer>();
			logo.AddComponent<LogoFloater>();
			GameObject letter = Make("Letter", "Untagged", 0, 0, -1);
			letter.AddComponent<SpriteRenderer>();
			MovingLetters letters = letter.AddComponent<MovingLetters>();
			letters.r = 1;
			letters.g = 0.8f;
			letters.r_bg = 0.2f;
			letters.g_bg = 0.1f;
		}
		else if (level == "HowToPlay")
		{
			GameObject howToPlay = Make("HowToPlay", "Untagged", 0, 0, 0);
			howToPlay.AddComponent<HowToPlayController>().howToPlay = howToPlay.AddComponent<GUIText>();
		}
		else if (level == "Credits")
		{
			Make("Credits", "Untagged", 0, 0, 0).AddComponent<CreditsController>();
		}
		else if (level.StartsWith("Stage"))
		{
			Box(Make("Floor", "Floor", 8, 0, -3), 20, 1, false);
			Box(Make("Spring", "Untagged", 11, -7, -2.5f), 1, 0.4f, true);
			Box(Make("Fry", "Fry", 0, 0, -2), 0.5f, 0.5f, true);
			Player<PlayerOneController>("PlayerOne", -3, "P1Point");
			Player<PlayerTwoController>("PlayerTwo", 3, "P2Point").transform.localScale = new Vector3(-1, 1, 1);
			Make("POneMeter", "POneMeter", 0, -7, 4).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/GravyMeter/cd_100_red");
			Make("PTwoMeter", "PTwoMeter", 0, 7, 4).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/GravyMeter/cd_100_red");
			GameObject endGameText = Child(Make("HUD", "HUD", 0, 0, 10), "EndGameText", 0, 0);
			endGameText.tag = "EndGameText";
			endGameText.AddComponent<GUIText>();
		}
	}

	// a player as the inspector sets it up
	private static T Player<T>(string tag, float x, string points) where T : PlayerController, new()
	{
		GameObject player = Make(tag, tag, 9, x, -2);
		Box(player, 1, 1, false);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		T controller = player.AddComponent<T>();
		controller.fork = Child(player, "Fork", 0.6f, 0);
		Box(controller.fork, 0.6f, 0.2f, true);
		controller.fork.AddComponent<ForkController>();
		controller.halo = Child(player, "Halo", 0, 0.8f);
		controller.halo.AddComponent<SpriteRenderer>();
		controller.groundCheck = Child(player, "GroundCheck", 0, -0.55f).transform;
		controller.headCheck = Child(player, "HeadCheck", 0, 0.55f).transform;
		controller.whatIsGround = 1 << 8;
		controller.whatIsSpring = 1 << 11;
		controller.filledPoint = new Sprite { name = "FilledPoint" };
		controller.emptyPoint = new Sprite { name = "EmptyPoint" };
		controller.point1 = Point(points + 1, x * 3, controller.emptyPoint);
		controller.point2 = Point(points + 2, x * 2.5f, controller.emptyPoint);
		controller.point3 = Point(points + 3, x * 2, controller.emptyPoint);
		return controller;
	}

	private static GameObject Point(string name, float x, Sprite sprite)
	{
		GameObject point = Make(name, "Untagged", 0, x, 4);
		point.AddComponent<SpriteRenderer>().sprite = sprite;
		return point;
	}

	private static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject child = Make(name, "Untagged", 0, 0, 0);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	private static GameObject Make(string name, string tag, int layer, float x, float y)
	{
		GameObject made = new GameObject(name) { tag = tag, layer = layer };
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	private static void Box(GameObject owner, float width, float height, bool trigger)
	{
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}
}
