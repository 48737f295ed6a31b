using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	/// <summary>
	/// xUnit builds a new PlayerTests for each test, so each test starts with its own Scene.
	/// </summary>
	private Scene scene = new Scene();

	private Player player => scene.player;

	private SkeletonAnimation animation => player.GetComponent<SkeletonAnimation>();

	/// <summary>
	/// Input.Press only queues the key for the next frame, so each press is paired with exactly one
	/// Frame; two presses in a row are two separate frames.
	/// </summary>
	private void Press(KeyCode key)
	{
		Input.Press(key);
		scene.Frame();
	}

	/// <summary>
	/// A mission with no entry in progress reads as 0.
	/// </summary>
	private static int Mission(EMission mission)
	{
		return MissionCTL.Current.progress.GetValueOrDefault(mission);
	}

	/// <summary>
	/// True when any object in the engine's list has exactly this name, or has a Text containing
	/// it; an object without Text counts as empty text. Active or not, it still counts.
	/// </summary>
	private static bool Appeared(string name)
	{
		return Engine.objects.Exists(obj => obj.name == name || (obj.GetComponent<Text>()?.text ?? "").Contains(name));
	}

	[Fact]
	public void StartAppliesEachBoostOnceAndClearsIt()
	{
		Boost.moreHealth = true;
		Boost.shortgun = true;
		Boost.doublecoin = true;
		// Debug.Log writes to the console, so redirecting it lets the test search the logged
		// events.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		scene.Frame();
		Assert.Equal(110, player.health);
		Assert.Equal(110, player.healthMaximun);
		Assert.Equal(20, player.bullets2);
		// Three boost flags were set, and each use adds one to this mission.
		Assert.Equal(3, Mission(EMission.USING_BOOST));
		Assert.Contains("event: boost, more health", log.ToString());
		Assert.False(Boost.moreHealth || Boost.shortgun || Boost.doublecoin);
		// With double coin one coin counts as 2, where CoinCountsOnce gets 1 for the same pickup.
		player.CollectCoin(scene.Item("coin"));
		Assert.Equal(2, GameController.instance.coin);
	}

	[Fact]
	public void JumpTwiceThenLandToJumpAgain()
	{
		scene.Frame();
		Press(KeyCode.Space);
		Press(KeyCode.Space);
		// The third press is refused: the count stops at 2, a double jump.
		Press(KeyCode.Space);
		Assert.Equal(2, player.countJump);
		scene.Wait(3f);
		Assert.Equal(0, player.countJump);
		Assert.Equal("run", animation.AnimationName);
	}

	[Fact]
	public void SwordSwingFollowsTheVerticalSpeed()
	{
		scene.Frame();
		Press(KeyCode.KeypadEnter);
		// Track 1 holds the swing. Standing gives attack[2] and rising just after a jump gives
		// attack[1]. 1.2 s later the player is expected to be falling, which gives attack[0].
		Assert.Equal(player.attack[2].name, animation.state.GetCurrent(1));
		Press(KeyCode.Space);
		Press(KeyCode.KeypadEnter);
		Assert.Equal(player.attack[1].name, animation.state.GetCurrent(1));
		scene.Wait(1.2f);
		Press(KeyCode.KeypadEnter);
		Assert.Equal(player.attack[0].name, animation.state.GetCurrent(1));
	}

	[Fact]
	public void M1910KillsTheNearestEnemyThenRunsOutOfBullets()
	{
		scene.Frame();
		player.SwitchWeapon(WeaponName.shotgun1);
		// One bullet left, so this shot empties the gun and sends it back to the sword.
		player.bullets1 = 1;
		GameObject near = scene.Enemy(4f);
		GameObject far = scene.Enemy(6f);
		Press(KeyCode.KeypadEnter);
		Assert.False(near.activeSelf);
		Assert.True(far.activeSelf);
		Assert.Equal(WeaponName.sword, player.weapon);
		Assert.Equal("Sword1", animation.skin);
		Assert.True(Appeared("Out of bullet"));
	}

	[Fact]
	public void ShotgunKillsEveryEnemyOnItsLineWithACombo()
	{
		scene.Frame();
		player.SwitchWeapon(WeaponName.shotgun2);
		player.bullets2 = 5;
		GameObject[] enemies = { scene.Enemy(3f), scene.Enemy(5f) };
		Press(KeyCode.KeypadEnter);
		Assert.All(enemies, enemy => Assert.False(enemy.activeSelf));
		// Both enemies die for a single shell (5 becomes 4), and two kills show as Combo x2.
		Assert.Equal(4, player.bullets2);
		Assert.True(Appeared("Combo x2"));
	}

	[Fact]
	public void HandRocketLaunchesARocket()
	{
		scene.Frame();
		player.SwitchWeapon(WeaponName.shotgun3);
		player.bullets3 = 2;
		Press(KeyCode.KeypadEnter);
		Assert.Equal(1, player.bullets3);
		Assert.True(Appeared("rocket(Clone)"));
		Assert.Equal(1, Mission(EMission.USING_HANDROCKET));
	}

	[Fact]
	public void CoinCountsOnce()
	{
		scene.Frame();
		GameObject coin = scene.Item("coin");
		// SendMessage sends the coin's new collider to the player's OnTriggerEnter2D, as a trigger
		// hit would.
		player.gameObject.SendMessage("OnTriggerEnter2D", coin.AddComponent<Collider2D>());
		Assert.Equal(1, GameController.instance.coin);
		Assert.False(coin.activeSelf);
		Assert.Equal(1, Mission(EMission.COLLECT_COIN));
	}

	[Fact]
	public void ItemsGiveBulletsHealthAndCharacters()
	{
		scene.Frame();
		foreach (string name in new string[] { "Gun1", "Gun2", "Gun3", "characters" })
		{
			player.CollectItem(scene.Item(name));
		}
		// Each gun pickup adds its own ammo: 10, 8 and 5.
		Assert.Equal(new int[] { 10, 8, 5 }, new int[] { player.bullets1, player.bullets2, player.bullets3 });
		Assert.Equal(1, GameController.instance.characters);
		player.TakeDame(15);
		player.CollectItem(scene.Item("health"));
		// 100 - 15 = 85, and the health item adds 10 to make 95. A second one stops at 100, not
		// 105.
		Assert.Equal(95, player.health);
		Assert.True(Appeared("+10"));
		player.CollectItem(scene.Item("health"));
		Assert.Equal(100, player.health);
	}

	[Fact]
	public void SuperPowerDashesThroughTheEnemiesAhead()
	{
		scene.Frame();
		GameObject[] enemies = { scene.Enemy(4f), scene.Enemy(8f) };
		player.CollectItem(scene.Item("power"));
		scene.Wait(3f);
		// Power doubles the speed from 6 to 12, and the dash kills the enemies 4 and 8 ahead.
		Assert.Equal(12f, GameController.instance.speed);
		Assert.All(enemies, enemy => Assert.False(enemy.activeSelf));
		scene.Wait(10f);
		Assert.False(player.isPower);
		Assert.Equal(6f, GameController.instance.speed);
	}

	[Fact]
	public void MotorRunsFastWithoutDamageThenDropsTheBike()
	{
		scene.Frame();
		player.CollectItem(scene.Item("motor"));
		scene.Wait(1f);
		Assert.Equal(12f, GameController.instance.speed);
		player.TakeDame(50);
		// Damage is ignored while on the motor.
		Assert.Equal(100, player.health);
		Press(KeyCode.Space);
		Press(KeyCode.Space);
		// Only one jump is allowed on the motor.
		Assert.Equal(1, player.countJump);
		scene.Wait(8f);
		Assert.False(player.isMotor);
		Assert.True(Appeared("moto(Clone)"));
		Assert.Equal(6f, GameController.instance.speed);
	}

	[Fact]
	public void TankFiresAndLeavesWhenItsTimeIsUp()
	{
		scene.Frame();
		player.CollectItem(scene.Item("tank"));
		scene.Wait(5f);
		Press(KeyCode.KeypadEnter);
		Assert.True(Appeared("tankBullet(Clone)"));
		scene.Wait(8f);
		Assert.False(player.isTank);
		Assert.False(player.objTank.activeSelf);
		Assert.Equal(6f, GameController.instance.speed);
	}

	[Fact]
	public void CopterShootsAnEnemyBelowThenLeaves()
	{
		scene.Frame();
		player.CollectItem(scene.Item("coper"));
		GameObject enemy = scene.Enemy(8f);
		scene.Wait(4f);
		Assert.False(enemy.activeSelf);
		scene.Wait(6f);
		Assert.False(player.isCopter);
		Assert.False(player.objCopter.activeSelf);
	}

	[Fact]
	public void DamageWaitsASecondAndDeathOpensTheRevivePanel()
	{
		scene.Frame();
		player.TakeDame(30);
		// A second hit within a second is ignored: 100 - 30 = 70, not 40.
		player.TakeDame(30);
		Assert.Equal(70, player.health);
		scene.Wait(1.1f);
		// After 1.1 s the 70 damage lands and health reaches 0. That opens the revive panel, and
		// the die animation shows one frame later.
		player.TakeDame(70);
		Assert.True(scene.ui.panelRevive.activeSelf);
		scene.Frame();
		Assert.Equal("dieAM", animation.AnimationName);
	}

	[Fact]
	public void ReviveRestoresHealthAndRunning()
	{
		scene.Frame();
		player.TakeDame(100);
		scene.ui.Revive();
		scene.Frame();
		Assert.Equal(100, player.health);
		Assert.False(scene.ui.panelRevive.activeSelf);
		Assert.Equal("run", animation.AnimationName);
		Assert.Equal(1, Mission(EMission.USING_REVIVE));
	}

	[Fact]
	public void BoostsTakenBeforeTheRunEndAfterTheirBars()
	{
		Boost.superpower = true;
		Boost.motor = true;
		// There is no Frame before this Wait. After 22 s the power has ended but the motor still
		// runs, and by 42 s it has ended too.
		scene.Wait(22f);
		Assert.False(player.isPower);
		Assert.True(player.isMotor);
		scene.Wait(20f);
		Assert.False(player.isMotor);
		Assert.Equal(6f, GameController.instance.speed);
	}

	[Fact]
	public void MotorAndTankAreRefusedDuringSuperPower()
	{
		scene.Frame();
		player.CollectItem(scene.Item("power"));
		scene.Frame();
		player.CollectItem(scene.Item("motor"));
		player.CollectItem(scene.Item("tank"));
		scene.Wait(0.5f);
		// While power is active, motor and tank pickups leave both flags off.
		Assert.False(player.isMotor || player.isTank);
	}

	[Fact]
	public void TutorialKeepsTheLastTenHealth()
	{
		scene.Frame();
		GameController.instance.istutorial = true;
		player.health = 10;
		player.TakeDame(30);
		// In the tutorial a 30 hit at 10 health leaves 10.
		Assert.Equal(10, player.health);
	}

	[Fact]
	public void ATapOnTheInterfaceDoesNotJump()
	{
		scene.Frame();
		EventSystem.current.overGameObject = true;
		// With the pointer over the UI the tap is ignored; otherwise it jumps as Space does.
		Press(KeyCode.Mouse0);
		Assert.Equal(0, player.countJump);
		EventSystem.current.overGameObject = false;
		Press(KeyCode.Mouse0);
		Assert.Equal(1, player.countJump);
	}
}
