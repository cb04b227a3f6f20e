using System.Reflection;
using UnityEngine;

public static class Scenes {
	public const float FrameTime = 1 / 60f;

	public static void Load(string name) {
		Engine.Clear();
		Application.LoadLevel(name);
		Application.levelToLoad = null;
		if (name == "TitleScreen") {
			MainMenu menu = Add<MainMenu>(new GameObject("MainMenu"));
			menu.TitleScreen = Picture("TitleScreen", 0, 0);
			menu.LevelSelectionScreen = Picture("LevelSelectionScreen", 100, 100);
			menu.Selector = Picture("Selector", -1.8f, 0.45f);
		} else if (name == "FINAL_LEVEL_1" || name == "_Custom_Level") {
			Room();
		} else if (name == "DeadScreen") {
			Add<DeadMenu>(new GameObject("DeadMenu")).selector = Picture("Selector", -1.8f, 0.5f);
		} else if (name == "DeadScreenCustom") {
			Add<DeadMenu1>(new GameObject("DeadMenu1")).selector = Picture("Selector", -1.8f, 0.5f);
		} else if (name == "WinScreen") {
			Add<WinScreen>(new GameObject("WinScreen"));
		}
	}

	public static void Frame(params KeyCode[] keys) {
		Engine.RunFrame(FrameTime, keys);
		if (Application.levelToLoad != null) {
			Load(Application.levelToLoad);
		}
	}

	public static void Frames(int count, params KeyCode[] keys) {
		for (int i = 0; i < count; i++) {
			Frame(keys);
		}
	}

	public static void Hold(int count, params KeyCode[] keys) {
		Input.ReleaseAll();
		Frames(count, keys);
	}

	public static T Add<T>(GameObject go) where T : Component, new() {
		T component = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields()) {
			if (field.FieldType == typeof(Sprite) && field.GetValue(component) == null) {
				field.SetValue(component, new Sprite(field.Name));
			} else if (field.FieldType == typeof(AudioClip) && field.GetValue(component) == null) {
				field.SetValue(component, new AudioClip(field.Name, 1));
			} else if (field.FieldType == typeof(SpriteRenderer) && field.GetValue(component) == null) {
				field.SetValue(component, go.GetComponent<SpriteRenderer>());
			}
		}
		return component;
	}

	public static GameObject Picture(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static GameObject Child(string name, GameObject parent, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return go;
	}

	public static GameObject Tile(float x, float y, float width = 1, float height = 1) {
		GameObject go = Box("Tile", "Tile", x, y, width, height, false);
		go.layer = LayerMask.NameToLayer("Tile");
		go.AddComponent<Tile>();
		return go;
	}

	public static GameObject Prefab(GameObject go) {
		go.isPrefab = true;
		return go;
	}

	public static GameObject Shot(string name) {
		GameObject go = Prefab(Box(name, "SamusPewPew", 0, 0, .2f, .2f, false));
		go.AddComponent<Projectile>();
		go.AddComponent<Rigidbody>().useGravity = false;
		return go;
	}

	public static GameObject DropPrefab(string name) {
		GameObject go = Prefab(Box(name, "Untagged", 0, 0, .5f, .5f, true));
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		Add<Drop>(go);
		return go;
	}

	public static void Room() {
		for (int x = 0; x <= 20; x++) {
			Tile(x, 0);
		}
		for (int y = 1; y <= 8; y++) {
			Tile(0, y);
			Tile(20, y);
		}
		Samus samus = BuildSamus(4, 1.4f);
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(10, 1.9f, -10);
		cameraObject.AddComponent<Camera>();
		AudioSource music = cameraObject.AddComponent<AudioSource>();
		CameraFollow follow = Add<CameraFollow>(cameraObject);
		follow.introSong = new AudioClip("introSong", 6);
		music.clip = follow.introSong;
		follow.poi = samus.transform;
		follow.xLockPosition = 10;
		Add<FindEnemies>(new GameObject("FindEnemies"));
		Tile(14.5f, 4.5f, 2, 2).name = "Block";
		Zoomer(14, 6, true);
		Add<PowerUp>(Item("MorphBall", 17, 1.5f));
	}

	public static GameObject Item(string name, float x, float y) {
		GameObject go = Box(name, "PowerUp", x, y, 1, 1, true);
		go.AddComponent<AudioSource>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static T Enemy<T>(string name, float x, float y) where T : BaseEnemy, new() {
		GameObject go = Box(name, "Untagged", x, y, 1, 1, true);
		go.AddComponent<AudioSource>();
		go.AddComponent<SpriteRenderer>();
		T enemy = Add<T>(go);
		enemy.maxHP = 2;
		enemy.currentHP = 2;
		enemy.bodyDamage = 8;
		enemy.health = DropPrefab("HealthDrop");
		enemy.missile = DropPrefab("MissileDrop");
		return enemy;
	}

	public static Zoomer Zoomer(float x, float y, bool clockwise) {
		Zoomer zoomer = Enemy<Zoomer>("Zoomer", x, y);
		zoomer.isCW = clockwise;
		zoomer.moveDirection = clockwise ? initMoveDir.RIGHT : initMoveDir.LEFT;
		zoomer.X = Probe("X", zoomer.gameObject, 0, -.75f);
		zoomer.A = Probe("A", zoomer.gameObject, -.75f, 0);
		zoomer.D = Probe("D", zoomer.gameObject, .75f, 0);
		return zoomer;
	}

	static ZoomerCollision Probe(string name, GameObject zoomer, float x, float y) {
		GameObject go = Child(name, zoomer, x, y);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(.5f, .5f, .5f);
		box.isTrigger = true;
		return go.AddComponent<ZoomerCollision>();
	}

	public static Samus BuildSamus(float x, float y) {
		GameObject go = new GameObject("Samus");
		go.transform.position = new Vector3(x, y, 0);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		go.AddComponent<AudioSource>();
		Samus samus = Add<Samus>(go);
		samus.rigid = body;
		samus.sprend = go.AddComponent<SpriteRenderer>();
		samus.health = 30;
		samus.SpriteGameObject = Child("Sprite", go, 0, 0);
		samus.SpriteGameObject.tag = "Samus";
		CapsuleCollider capsule = samus.SpriteGameObject.AddComponent<CapsuleCollider>();
		capsule.height = 1.8f;
		capsule.radius = .4f;
		samus.foot = Child("Foot", go, 0, -.9f).AddComponent<Foot>();
		samus.origin = Child("Origin", go, .7f, .3f).transform;
		samus.originUp = Child("OriginUp", go, .2f, 1.2f).transform;
		samus.basicshot = Shot("BasicShot");
		samus.longshot = Shot("LongShot");
		samus.spazer = Shot("Spazer");
		samus.missileshot = Shot("Missile");
		samus.healthHUD = Hud<HealthHudHandler>("HealthHUD", 2);
		AudioSource warning = samus.healthHUD.GetComponent<AudioSource>();
		warning.clip = new AudioClip("warning", 1);
		warning.playOnAwake = false;
		samus.missileHUD = Hud<MissileTextHUD>("MissileHUD", 3);
		samus.missileHUD.sprend100 = samus.missileHUD.transform.GetComponentInChildren<SpriteRenderer>();
		return samus;
	}

	static T Hud<T>(string name, int digits) where T : HealthHudHandler, new() {
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		T hud = Add<T>(go);
		GameObject[] shown = new GameObject[digits];
		for (int i = 0; i < digits; i++) {
			shown[i] = Child(name + " digit " + i, go, i * .5f, 0);
			shown[i].AddComponent<SpriteRenderer>();
		}
		hud.sprend1 = shown[digits - 1].GetComponent<SpriteRenderer>();
		hud.sprend10 = shown[digits - 2].GetComponent<SpriteRenderer>();
		return hud;
	}
}
