/*
 * Runs the game headless from a script. Command-line arguments turn on Boost flags by field name.
 * After a Scene is built and one frame is run, each line on standard input is a command for the
 * scene or the player, or the name of a key to press. After each command the program prints one
 * status line and lists the objects created since the last report. At end of input it prints every
 * mission's progress.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// Parsing and the "0.00" formats below then always use a dot, so "wait 0.5" parses the
		// same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		foreach (string arg in args)
		{
			// The lookup is case-sensitive and matches public fields only, so an argument must
			// match a field name exactly, such as "doublecoin".
			FieldInfo boost = typeof(Boost).GetField(arg);
			if (boost == null)
			{
				Console.WriteLine("unknown boost: " + arg);
			}
			else
			{
				boost.SetValue(null, true);
			}
		}
		Scene scene = new Scene();
		Player player = scene.player;
		SkeletonAnimation animation = player.GetComponent<SkeletonAnimation>();
		scene.Frame();
		// Objects made during setup and the first frame are counted as already seen, so they are
		// never listed.
		int seen = Engine.objects.Count;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			// A missing argument becomes "", which the parse calls reject with FormatException,
			// and the catch below turns that into "unknown command".
			string argument = words.Length > 1 ? words[1] : "";
			try
			{
				switch (words[0])
				{
					case "wait":
						scene.Wait(float.Parse(argument));
						break;
					case "weapon":
						player.SwitchWeapon(Enum.Parse<WeaponName>(argument));
						break;
					case "item":
						player.CollectItem(scene.Item(argument));
						break;
					case "coin":
						GameObject coin = scene.Item("coin");
						// Gives the coin a fresh collider and delivers it as a trigger contact to
						// every component on the player.
						player.gameObject.SendMessage("OnTriggerEnter2D", coin.AddComponent<Collider2D>());
						break;
					case "enemy":
						scene.Enemy(float.Parse(argument));
						break;
					case "hit":
						player.TakeDame(int.Parse(argument));
						break;
					case "revive":
						scene.ui.Revive();
						break;
					default:
						// Any other first word must be an exact KeyCode name; otherwise the
						// ArgumentException ends up in the catch below.
						if (!Enum.IsDefined(typeof(KeyCode), words[0]))
						{
							throw new ArgumentException(line);
						}
						Input.Press(Enum.Parse<KeyCode>(words[0]));
						break;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("unknown command: " + line);
				// A rejected command runs no frame and prints no status line.
				continue;
			}
			// Wait has already run its own frames; every other command gets exactly one frame so
			// its effects show.
			if (words[0] != "wait")
			{
				scene.Frame();
			}
			Console.WriteLine($"t={Time.time:0.00} health={player.health}/{player.healthMaximun} coins={GameController.instance.coin} weapon={player.weapon} bullets={player.bullets1}/{player.bullets2}/{player.bullets3} jumps={player.countJump} y={player.transform.position.y:0.00} anim={animation.AnimationName}/{animation.state.GetCurrent(1)} skin={animation.skin} speed={GameController.instance.speed:0.00} power={player.isPower} motor={player.isMotor} tank={player.isTank} copter={player.isCopter}");
			for (; seen < Engine.objects.Count; seen++)
			{
				GameObject obj = Engine.objects[seen];
				Text text = obj.GetComponent<Text>();
				Console.WriteLine("  + " + obj.name + " at " + obj.transform.position + (text == null ? "" : " \"" + text.text + "\""));
			}
		}
		foreach (EMission mission in Enum.GetValues<EMission>())
		{
			// A mission that was never added prints 0.
			Console.WriteLine(mission + ": " + MissionCTL.Current.progress.GetValueOrDefault(mission));
		}
	}
}
