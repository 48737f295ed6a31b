using System;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	public Player player;

	public UIControler ui;

	private GameObject ground;

	/// <summary>
	/// Holds the previous frame's landed state, so the collision message fires only on the frame
	/// the player touches down.
	/// </summary>
	private bool grounded;

	public Scene()
	{
		// Each GameObject adds itself to Engine.objects when constructed, so clearing must come
		// first. Then only the objects built below get updated.
		Engine.Clear();
		MissionCTL.Current = new MissionCTL();
		GameObject camera = new GameObject("camera");
		camera.AddComponent<MainCamera>();
		new GameObject("gameController").AddComponent<GameController>();
		GameObject sound = new GameObject("soundManager");
		// Every public AudioSource field of SoundManager gets its own source, all on the one sound
		// object.
		Fill(sound.AddComponent<SoundManager>(), name => sound.AddComponent<AudioSource>());
		// The box is centred at -3.7 and is 2 high, so its top is at -3.7 + 1 = -2.7. That is the
		// height Frame pins the player to.
		ground = Box("ground", 11, new Vector3(0f, -3.7f), new Vector2(100000f, 2f));
		GameObject body = new GameObject("player");
		body.transform.SetParent(camera.transform, false);
		body.transform.localPosition = new Vector3(-5f, -2.7f);
		body.AddComponent<SkeletonAnimation>();
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<MeshRenderer>();
		body.AddComponent<SkeletonGhost>();
		// Seven children are created; only "hurt" and "aura" start inactive.
		foreach (string name in new string[] { "child0", "child1", "hurt", "dust", "child4", "child5", "aura" })
		{
			Child(name, body).SetActive(name != "hurt" && name != "aura");
		}
		player = body.AddComponent<Player>();
		// Each public GameObject field declared by Player gets an inactive object named after the
		// field. The next two calls fill the Sprite and SpineAM fields the same way. Attack is an
		// array, so Fill skips it and it is set below.
		Fill(player, Hidden);
		Fill(player, name => new Sprite());
		Fill(player, name => new SpineAM { name = name, speed = 1f });
		player.attack = new SpineAM[6];
		for (int i = 0; i < 6; i++)
		{
			player.attack[i] = new SpineAM { name = "attack" + (i + 1), speed = 1f };
		}
		player.objMotor.transform.SetParent(body.transform, false);
		player.objTank.transform.SetParent(camera.transform, false);
		player.objCopter.transform.SetParent(camera.transform, false);
		player.lineRender.AddComponent<LineRenderer>();
		player.objMotor.AddComponent<SkeletonAnimation>();
		player.objTank.AddComponent<SkeletonAnimation>();
		player.objCopter.AddComponent<LineRenderer>();
		player.moto.AddComponent<Rigidbody2D>();
		Child("fill", player.fillAmountBoost).AddComponent<Image>();
		Child("icon", player.fillAmountBoost).AddComponent<Image>();
		player.forceJump = 9f;
		// 1 << 9 = 512 is the bit for layer 9, the layer Enemy boxes are put on.
		player.mix = 1 << 9;
		ui = new GameObject("ui").AddComponent<UIControler>();
		ui.startBonus = Hidden("startBonus");
		Child("icon", Child("frame", ui.startBonus)).AddComponent<Image>();
		Child("label", ui.startBonus).AddComponent<Text>();
		ui.panelRevive = Hidden("panelRevive");
		player.ui = ui;
		// Every table has one entry and lv starts at 0, so each getter reads index 0. Raising lv
		// to 1 would throw IndexOutOfRangeException.
		Player.hero = new Character { health = new int[] { 10 }, motor = new float[] { 5f }, tank = new float[] { 5f }, copter = new float[] { 5f }, power = new float[] { 5f } };
		Player.sword = Weapon(0.3f, 2f, 0f);
		Player.gun1 = Weapon(0.5f, 8f, 10f);
		Player.gun2 = Weapon(0.8f, 6f, 8f);
		Player.gun3 = Weapon(1f, 10f, 5f);
	}

	public void Frame()
	{
		Engine.Frame();
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Vector3 position = player.transform.position;
		// Landing needs a velocity that is falling or zero and a height at or below -2.7. For
		// example, at y = -2.8 while still rising at 3, the player is not landed.
		bool landed = body.velocity.y <= 0f && position.y <= -2.7f;
		if (landed)
		{
			player.transform.position = new Vector3(position.x, -2.7f);
			body.velocity = Vector2.zero;
			if (!grounded)
			{
				player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
			}
		}
		grounded = landed;
	}

	public void Wait(float seconds)
	{
		// The frame count is seconds / 0.02 rounded. For example, 0.5 gives 25 frames, and 0.009
		// rounds to 0 frames.
		for (int i = 0; i < Math.Round(seconds / Engine.frameTime); i++)
		{
			Frame();
		}
	}

	public GameObject Item(string name)
	{
		GameObject item = new GameObject(name);
		item.tag = "Item";
		// The item is tagged "Item", placed at the player's position and has no components;
		// callers add what they need.
		item.transform.position = player.transform.position;
		return item;
	}

	public GameObject Enemy(float x)
	{
		// The centre at -1.7 with height 2 puts the bottom at -2.7, on the ground. Adding the
		// enemy to GameController.objects lets GetObjectPool find it.
		GameObject enemy = Box("enemy", 9, new Vector3(player.transform.position.x + x, -1.7f), new Vector2(1f, 2f));
		GameController.instance.objects.Add(enemy);
		return enemy;
	}

	private static GameObject Box(string name, int layer, Vector3 position, Vector2 size)
	{
		GameObject box = new GameObject(name);
		box.layer = layer;
		box.transform.position = position;
		// Size is the full width and height; Physics2D halves it for its box tests.
		box.AddComponent<Collider2D>().size = size;
		return box;
	}

	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	private static GameObject Hidden(string name)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	private static WeaPon Weapon(float reload, float range, float flipSize)
	{
		return new WeaPon { reload = new float[] { reload }, range = new float[] { range }, flipSize = new float[] { flipSize } };
	}

	private static void Fill<T>(object target, Func<string, T> create)
	{
		// DeclaredOnly skips inherited fields. The field type must equal T exactly, and the
		// creator receives the field's name.
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(T))
			{
				field.SetValue(target, create(field.Name));
			}
		}
	}
}
