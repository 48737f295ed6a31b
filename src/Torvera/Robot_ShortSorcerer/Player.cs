/*
 * Runs the player character in a side-scrolling runner. Start reads the static hero and weapon
 * stats and any one-time boosts. Update handles jump and attack input, keeps the player pinned
 * horizontally, and switches platform collision. Gun attacks use raycasts or spawned rockets, and
 * pickups, coins and damage arrive through collision callbacks or public calls. Power, motor, tank
 * and copter are coroutines that share the isPower, isMotor, isTank and isCopter flags with
 * Update, Attack and TakeDame, and set GameController.instance.speed (12 or 8 while active, 6
 * afterwards). The static hero, sword and gun fields must be assigned before Start runs.
 */
using System;
using System.Collections;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Player : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; several methods here also go through it, for example instance.transform.
	/// </summary>
	public static Player instance;

	/// <summary>
	/// Read in Start for health and in pickups for mode durations, so it must be set before this
	/// component starts.
	/// </summary>
	public static Character hero;

	public static WeaPon sword;

	public static WeaPon gun1;

	public static WeaPon gun2;

	public static WeaPon gun3;

	/// <summary>
	/// Overwritten in Start with ten times the hero's health value.
	/// </summary>
	public int health = 100;

	/// <summary>
	/// Spare ammunition for each gun: the matching Fire method takes one per shot, pickups add a
	/// clip, and reaching zero falls back to the sword.
	/// </summary>
	public int bullets1;

	public int bullets2;

	public int bullets3;

	public UIControler ui;

	public GameObject objMotor;

	public GameObject objTank;

	public GameObject objCopter;

	/// <summary>
	/// Reload value of the current weapon, set in Start and SwitchWeapon.
	/// </summary>
	public float countdown;

	public float forceJump;

	public SpineAM run;

	public SpineAM jump;

	public SpineAM jump2;

	public SpineAM jumpDown;

	public SpineAM dieAM;

	public SpineAM[] attack;

	public GameObject colliderAttack;

	public GameObject lineRender;

	/// <summary>
	/// Jumps since the player last touched a layer 10 or 11 collider; Update allows two, or one
	/// while on the motor.
	/// </summary>
	public int countJump;

	public WeaponName weapon;

	public GameObject rocket;

	public GameObject effCoin;

	public GameObject effGroundHit;

	public GameObject getGun;

	public GameObject moto;

	public GameObject tankBullet;

	private SkeletonAnimation _animation;

	/// <summary>
	/// Incremented per coin and reset to 0 when power mode ends.
	/// </summary>
	[NonSerialized]
	public int countPower;

	[NonSerialized]
	public int fillPower = 50;

	public GameObject fillAmountBoost;

	public Sprite sMotor;

	public Sprite sTank;

	public Sprite sCopter;

	public Sprite sPower;

	public int healthMaximun;

	/// <summary>
	/// Set to 0.2 on each jump input and counted down every frame.
	/// </summary>
	private float timeDoubleClick;

	/// <summary>
	/// Coins added per pickup: 1, doubled by Boost.doublecoin and doubled again by the "doublecoin"
	/// pref, so at most 4.
	/// </summary>
	private int multicoin = 1;

	public bool isPower;

	public bool isMotor;

	public bool isTank;

	public bool isCopter;

	private bool shortgun;

	private bool motor1;

	private bool motor2;

	/// <summary>
	/// Run-start boosts; while set, the power or motor loop keeps going until FillAmountBoost
	/// clears the flag after 16 seconds.
	/// </summary>
	public bool boostPower;

	public bool boostMotor;

	/// <summary>
	/// Set by SwitchWeapon from the clip size, and to 0 for the sword.
	/// </summary>
	public int bullet;

	/// <summary>
	/// Hit point of the last Fire1 ray; Vector2.zero means no hit, so the beam is drawn at full
	/// range.
	/// </summary>
	private Vector2 pointContact;

	/// <summary>
	/// Layer mask used by both gun raycasts.
	/// </summary>
	public LayerMask mix;

	/// <summary>
	/// Remaining seconds of each vehicle mode; a second pickup while the mode is active adds to the
	/// timer instead of restarting it.
	/// </summary>
	private float timeMotor;

	private float timeCopter;

	private float timeTank;

	public Sprite spritemotor;

	public Sprite spritecopter;

	public Sprite spritetank;

	public Sprite spritepower;

	/// <summary>
	/// One enumerator is created in Start so that Copter can later stop the same instance it
	/// started.
	/// </summary>
	private IEnumerator copterfire;

	/// <summary>
	/// True for one second after a hit; further damage is ignored during that time.
	/// </summary>
	private bool istakedame;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		_animation = GetComponent<SkeletonAnimation>();
		// Health is ten times the hero value, e.g. a value of 8 gives 80 current and 80 maximum.
		health = hero.GetValueHealth() * 10;
		healthMaximun = hero.GetValueHealth() * 10;
		countdown = sword.GetValueReload();
		MissionCTL.Current.AddValue(EMission.PLAY,1);
		

		if (Boost.moreHealth)
		{
			// Raises current and maximum together, so the player starts at full health.
			health += 10;
			healthMaximun += 10;
			MissionCTL.Current.AddValue(EMission.USING_BOOST,1);
			FindObjectOfType<UIControler>().PostEvent("boost", "more health", hero.lv.ToString(), 1);
		}
		
		if (Boost.doublecoin)
			{
			multicoin *= 2;
			MissionCTL.Current.AddValue(EMission.USING_BOOST,1);
			FindObjectOfType<UIControler>().PostEvent("boost", "double coin", hero.lv.ToString(), 1);
		} 
		// Independent of Boost.doublecoin, so both together give a multiplier of 4.
		if(PlayerPrefs.HasKey("doublecoin"))
		{
		   multicoin *= 2;
		}
		
		if (Boost.shortgun)
		{
			bullets2 += 20;
			MissionCTL.Current.AddValue(EMission.USING_BOOST,1);
			FindObjectOfType<UIControler>().PostEvent("boost", "shortgun", hero.lv.ToString(), 1);
		}
		if (Boost.superpower)
		{
			boostPower = true;
			MissionCTL.Current.AddValue(EMission.USING_BOOST,1);
			FindObjectOfType<UIControler>().PostEvent("boost", "power", hero.lv.ToString(), 1);
		}
		if (Boost.motor)
		{
			boostMotor = true;
			MissionCTL.Current.AddValue(EMission.USING_BOOST,1);
			FindObjectOfType<UIControler>().PostEvent("boost", "motor", hero.lv.ToString(), 1);
		}
		// The boost flags are cleared so that each purchase applies to one run only.
		Boost.shortgun = false;
		Boost.superpower = false;
		Boost.motor = false;
		Boost.doublecoin = false;
		Boost.moreHealth = false;
		// Power takes precedence; if both boosts were set, DisablePower starts the motor once
		// power ends.
		if (boostPower)
		{
			StartCoroutine(PowerAM());
		}
		else if (boostMotor)
		{
			StartCoroutine(Motor());
		}
		
		copterfire = CopterFire();
	}

	bool IsPointerOverUI()
	{
       // Checks the first touch's finger against the EventSystem so that taps on UI don't jump.
       return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
 	}
    
	private void Update()
	{
		timeDoubleClick -= Time.deltaTime;
		if (health <= 0)
		{
			// While dead, the death animation is set again every frame and no input is read.
			_animation.AnimationName = dieAM.name;
			_animation.timeScale = dieAM.speed;
		}
		else
		{
			if (!isPower)
			{
				// Pins local x at -5; power mode is excluded because it moves the player onto
				// targets.
				transform.localPosition = new Vector3(-5f, transform.localPosition.y);
			}
			
			if (lineRender.activeSelf)
			{
				if (weapon == WeaponName.shotgun1)
				{
					SetPositionLineRender1();
				}
				else
				{
					SetPositionLineRender2();
				}
			}
			
			// Space always counts, but a mouse or tap counts only when it is off the UI and power
			// is off.
			if (Input.GetKeyDown(KeyCode.Space) || ((Input.GetKeyDown(KeyCode.Mouse0) && !IsPointerOverUI()) && !isPower))
			{
				timeDoubleClick = 0.2f;
				// Example: on the motor with countJump 1, the jump is refused; on foot it would be
				// allowed as a double jump.
				if (countJump < 2 && !isTank && (!isMotor || countJump < 1))
				{
					Jump();

				}
			}

			// Collision between layers 8 and 10 is ignored while rising, below y -2 or in the
			// tank, so the body passes up through layer 10 objects and meets them only when
			// descending from above.
			if (GetComponent<Rigidbody2D>().velocity.y <= 0f)
			{
				if (instance.transform.position.y < -2f || isTank)
				{
					Physics2D.IgnoreLayerCollision(8, 10, true);
				}
				else
				{
					Physics2D.IgnoreLayerCollision(8, 10, false);
				}
				// The fall pose only starts once downward speed passes 2, so small bumps keep the
				// run pose.
				if (GetComponent<Rigidbody2D>().velocity.y < -2f)
				{
					_animation.AnimationName = jumpDown.name;
					_animation.timeScale = jumpDown.speed;
				}
			}
			else
			{
				Physics2D.IgnoreLayerCollision(8, 10, true);
				if (SoundManager.instance.run.isPlaying)
				{
					SoundManager.instance.run.Stop();
				}
			}
			if (Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				Attack();
			}
		}
	}

	public void Jump()
	{
		if (GameController.instance.istutorial)
		{
			GameController.instance.tutorialJump = true;
		}
		// Child 3 is hidden in the air and shown again on landing in OnCollisionEnter2D.
		transform.GetChild(3).gameObject.SetActive(false);
		// Velocity is replaced rather than added to, so a second jump reaches the same height as
		// the first.
		GetComponent<Rigidbody2D>().velocity=Vector3.up * forceJump;
		SoundManager.instance.jump.PlayClip();
		if (countJump == 0)
		{
			_animation.AnimationName = jump.name;
			_animation.timeScale = jump.speed;
		}
		else
		{
			// The second jump plays once on track 1 instead of replacing the base animation name.
			_animation.state.SetAnimation(1, jump2.name, false);
			_animation.timeScale = jump2.speed;
		}
		countJump++;
	}

public void Attack()
	{
		// Attacks are ignored while dead or during power mode.
		if (health <= 0 || isPower)
		{
			return;
		}
		if (isTank)
		{
			// The tank fires only while the player sits low (y below -2), from a spawn point
			// offset up and ahead of the player.
			if (transform.position.y < -2f)
			{
				Instantiate(tankBullet, Vector3.up*2.6f + Vector3.right*3f+transform.position, Quaternion.identity);
				objTank.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "Attack", false);
				SoundManager.instance.tankattack.PlayClip();
			}
		}
		else if (isMotor)
		{
			// The motor attack only plays the vehicle animation and sounds; it does no hit test
			// here.
			objMotor.GetComponent<SkeletonAnimation>().state.SetAnimation(1, "Moto_Attack", false);
			objMotor.GetComponent<SkeletonAnimation>().timeScale = 0.4f;
			SoundManager.instance.motoattack.PlayClip();
			SoundManager.instance.motor.Stop();
		}
		else
		{
			if (weapon == WeaponName.sword)
			{
				// The random pick is always replaced below: falling faster than 2 gives index 0,
				// rising faster than 2 gives 1, anything else gives 2.
				int attackIndex = UnityEngine.Random.Range(0, attack.Length);
				if (GetComponent<Rigidbody2D>().velocity.y < -2f)
				{
					attackIndex = 0;
					SoundManager.instance.attack1.PlayClip();
				}
				else if (GetComponent<Rigidbody2D>().velocity.y > 2f)
				{
					attackIndex = 1;
					SoundManager.instance.attack2.PlayClip();
				}
				else
				{
					attackIndex =2;
					SoundManager.instance.attack3.PlayClip();
				}
				GameController.attack = attackIndex;
				_animation.state.SetAnimation(1, attack[attackIndex].name, false);
				_animation.timeScale = attack[attackIndex].speed;
				// Restores the run playback speed 0.2 s later.
				Invoke("DisableAttack", 0.2f);
			}
			else if (weapon == WeaponName.shotgun1)
			{
				if (bullets1 > 0)
				{
					_animation.state.SetAnimation(1, attack[3].name, false);
					_animation.timeScale = attack[3].speed;
					lineRender.SetActive(true);
					// Cleared before firing so that a miss draws the beam at full range.
					pointContact = Vector2.zero;
					Fire1();
					SetPositionLineRender1();
					// The beam is visible for only 0.02 s.
					Invoke("DisableLineRender", 0.02f);
					Invoke("DisableAttack", 0.5f);
					SoundManager.instance.gun1.PlayClip();
					MissionCTL.Current.AddValue(EMission.USING_M1910,1);
				}
				// Checked after firing, so with one bullet left the shot fires and the weapon
				// switches to the sword at once.
				if (bullets1 <= 0)
				{
					SwitchWeapon(WeaponName.sword);
					GameController.instance.CreateText("<color=#ff0000ff>Out of bullet</color>", MainCamera.position + new Vector3(6f, -4f));
				}
			}
			else if (weapon == WeaponName.shotgun2)
			{
				if (bullets2 > 0)
				{
					_animation.state.SetAnimation(1, attack[4].name, false);
					_animation.timeScale = attack[4].speed;
					lineRender.SetActive(true);
					pointContact = Vector2.zero;
					Fire2();
					SetPositionLineRender2();
					Invoke("DisableLineRender", 0.02f);
					Invoke("DisableAttack", 0.5f);
					SoundManager.instance.gun2.PlayClip();
					MissionCTL.Current.AddValue(EMission.USING_SHOTGUN,1);
				}
				if (bullets2 <= 0)
				{
					SwitchWeapon(WeaponName.sword);
					GameController.instance.CreateText("<color=#ff0000ff>Out of bullet</color>", MainCamera.position + new Vector3(6f, -4f));
				}
			}
			else if (weapon == WeaponName.shotgun3)
			{
				if (bullets3 > 0)
				{
					_animation.state.SetAnimation(1, attack[5].name, false);
					_animation.timeScale = attack[5].speed;
					// The rocket gun spawns a projectile and draws no beam.
					Fire3();
			    SoundManager.instance.gun3.PlayClip();
					Invoke("DisableAttack", 0.5f);
					MissionCTL.Current.AddValue(EMission.USING_HANDROCKET,1);
				}
				if (bullets3 <= 0)
				{
					SwitchWeapon(WeaponName.sword);
					GameController.instance.CreateText("<color=#ff0000ff>Out of bullet</color>", MainCamera.position + new Vector3(6f, -4f));
				}
			}
		}
	}

	private void Fire1()
	{
		// Muzzle point 1.6 up and 1 ahead of the player, pushed 10 along z.
		Vector3 origin = transform.position + Vector3.up * 1.6f + Vector3.right * 1f + Vector3.forward * 10f;
		Debug.DrawRay(origin, Vector3.right, Color.red, 0.2f);
		// Only the first collider on the mask within gun1's range is hit.
		RaycastHit2D hit = Physics2D.Raycast(origin, Vector3.right, gun1.GetValueRange(), mix);
		if (hit.collider != null)
		{
			GameController.instance.DestroyObject(hit.collider.gameObject, 3, 1);
			pointContact = hit.point;
		}
		
		// A bullet is spent whether or not anything was hit.
		bullets1--;
	}

	private void SetPositionLineRender1()
	{
		Vector3 origin = transform.position + Vector3.up * 1.6f + Vector3.right * 1f + Vector3.forward * 10f;
		LineRenderer line = lineRender.GetComponent<LineRenderer>();
		line.SetPosition(0, origin);
		// The beam ends at the gun's range on a miss, otherwise at the hit point with z set to 0.
		if (pointContact == Vector2.zero)
		{
			line.SetPosition(1, origin + Vector3.right * gun1.GetValueRange());
		}
		else
		{
			line.SetPosition(1, new Vector3(pointContact.x, pointContact.y, 0f));
		}
	}

	private void Fire2()
	{
		Vector3 origin = transform.position + Vector3.up * 1.6f + Vector3.right * 1f + Vector3.forward * 10f;
		Debug.DrawRay(origin, Vector3.right, Color.red, 0.2f);
		// RaycastAll lets the shot pass through every collider on the mask within range.
		RaycastHit2D[] hits = Physics2D.RaycastAll(origin, Vector3.right, gun2.GetValueRange(), mix);
		// Each hit gets a rising combo number, starting at 1 in array order.
		int comboIndex = 1;
		foreach (RaycastHit2D hit in hits)
		{
			GameController.instance.DestroyObject(hit.collider.gameObject, 4, comboIndex);
			comboIndex++;
		}
		// A combo popup appears only for two or more hits, placed at the second hit's point.
		if (hits.Length >= 2)
		{
			ui.Combo(hits.Length, hits[1].point);
		}
		bullets2--;
	}

	private void SetPositionLineRender2()
	{
		Vector3 origin = transform.position + Vector3.up * 1.6f + Vector3.right * 1f + Vector3.forward * 10f;
		LineRenderer line = lineRender.GetComponent<LineRenderer>();
		line.SetPosition(0, origin);
		// Fire2 never sets pointContact, and Attack zeroes it first, so this shot's beam is drawn
		// at full range.
		if (pointContact == Vector2.zero)
		{
			line.SetPosition(1, origin + Vector3.right * gun2.GetValueRange());
		}
		else
		{
			line.SetPosition(1, new Vector3(pointContact.x, pointContact.y, 0f));
		}
	}

	private void Fire3()
	{
		Vector3 position = transform.position + Vector3.up * 1.6f + Vector3.right * 1f + Vector3.forward * 10f;
		// The rocket is turned 270 degrees about z.
		GameObject newRocket = Instantiate(rocket, position, Quaternion.Euler(new Vector3(0f, 0f, 270f)));
		// Reparented to the player's parent with its world position kept, so it is not moved by
		// the player's own transform.
		newRocket.transform.SetParent(transform.parent, true);
		bullets3--;
	}

	private void DisableLineRender()
	{
		lineRender.SetActive(false);
	}

	private void DisableAttack()
	{
		// Restores only the run playback speed; the attack animation on track 1 is left to finish.
		_animation.timeScale = run.speed;
	}

	private void OnCollisionEnter2D(Collision2D coll)
	{
		// Layers 10 and 11 count as ground: jumps reset, child 3 reappears and the run animation
		// resumes.
		if (coll.gameObject.layer == 11 || coll.gameObject.layer == 10)
		{
			transform.GetChild(3).gameObject.SetActive(true);
			countJump = 0;
			_animation.AnimationName = run.name;
			_animation.timeScale = run.speed;
		}
		else if (coll.gameObject.tag == "Item2" && coll.gameObject.name.Contains("coin"))
		{
			Instantiate(effCoin, coll.transform.position, Quaternion.identity);
			GameController.instance.coin+=multicoin;
			SoundManager.instance.coin.PlayClip();
			countPower++;
			MissionCTL.Current.AddValue(EMission.COLLECT_COIN,1);

		}
	}
	
	private void OnCollisionStay2D(Collision2D coll)
	{
		if (coll.gameObject.layer == 10)
		{
			// Standing still on layer 10 sets the double-jump tutorial flag once.
			if (GetComponent<Rigidbody2D>().velocity.y == 0f && !GameController.instance.tutorialDoubleJump)
			{
				GameController.instance.tutorialDoubleJump = true;
			}
		}
	}

	public void CollectCoin(GameObject coll)
	{
		Instantiate(effCoin, coll.transform.position, Quaternion.identity);
		GameController.instance.coin+=multicoin;
		SoundManager.instance.coin.PlayClip();
		countPower++;
		MissionCTL.Current.AddValue(EMission.COLLECT_COIN,1);
		// The coin is deactivated so it stops colliding.
		coll.gameObject.SetActive(false);
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		// Only trigger colliders tagged Item whose name contains "coin" are collected, and only
		// while alive.
		if (coll.tag == "Item" && health > 0 && coll.name.Contains("coin"))
		{
			CollectCoin(coll.gameObject);
		}
	}

	public void CollectItem(GameObject coll)
	{
		if (coll.tag == "Item" && health > 0)
		{
			Debug.Log(coll.name);
			// Items are matched by exact object name; an unmatched name is still deactivated at
			// the end.
			if (coll.name == "Gun1")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				// A gun pickup adds one clip (the gun's flip size value) to that gun's spare
				// ammunition.
				bullets1 += (int)gun1.GetValueFlipSize();
				SoundManager.instance.item.PlayClip();
			}
			else if (coll.name == "Gun2")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				bullets2 += (int)gun2.GetValueFlipSize();
				SoundManager.instance.item.PlayClip();
			}
			else if (coll.name == "Coin")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
			}
			else if (coll.name == "combo")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
			}
			else if (coll.name == "Gun3")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				bullets3 += (int)gun3.GetValueFlipSize();
				SoundManager.instance.item.PlayClip();
			}
			else if (coll.name == "characters")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				GameController.instance.ColectCharacters();
			}
			else if (coll.name == "health")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				// Example: maximum 80 and health 75 gives 85, which is capped to 80 and skips the
				// UI update; health 60 goes to 70 and updates the UI.
				health += 10;
				if (health > healthMaximun)
				{
					health = healthMaximun;
				}
				else
				{
					ui.SetMoreHealth();
				}
			}
			else if (coll.name == "motor")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				// The motor is refused during power or tank, and returning here also skips the
				// deactivation at the end of the method.
				if (isPower || isTank)
				{
					return;
				}
				if (isPower)
				{
					StopCoroutine(PowerAM());
				}
				if (isTank)
				{
					StopCoroutine(Tank());
					StartCoroutine(DisableTank());
				}
				// An active motor gets its timer extended; otherwise the timer is set and the mode
				// starts.
				if (isMotor)
				{
					timeMotor += hero.GetValueMotor();
				}
				else
				{
					timeMotor = hero.GetValueMotor();
					StartCoroutine(Motor());
				}
			}
			else if (coll.name == "tank")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				// The tank is refused while power or the motor is active.
				if (isPower || isMotor)
				{
					return;
				}
				if (isPower)
				{
					StopCoroutine(PowerAM());
					StartCoroutine(DisableTank());
				}
				if (isMotor)
				{
					StopCoroutine(Motor());
				}
				if (isTank)
				{
					timeTank += hero.GetValueTank();
				}
				else
				{
					timeTank = hero.GetValueTank();
					StartCoroutine(Tank());
				}
			}
			else if (coll.name == "coper")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				// The copter has no exclusion check, so it can run alongside the other modes.
				if (isCopter)
				{
					timeCopter += hero.GetValueCopter();
				}
				else
				{
					timeCopter = hero.GetValueCopter();
					StartCoroutine(Copter());
				}
			}
			else if (coll.name == "power")
			{
				Instantiate(getGun, coll.transform.position, Quaternion.identity);
				SoundManager.instance.item.PlayClip();
				// A power pickup while already powered is consumed with no effect.
				if (!isPower)
				{
					Power();
				}
			}
			coll.gameObject.SetActive(false);
		}
	}

	private void Power()
	{
		StartCoroutine(PowerAM());
	}

	private IEnumerator FillAmountBoost(float time, float amount)
	{
		// Either boost forces a fixed 16-second bar in place of the given values.
		if (boostPower || boostMotor)
		{
			amount = 16f;
			time = 16f;
		}
		fillAmountBoost.SetActive(true);
		// Fill goes from 0 to 1 as time runs out, e.g. amount 10 with 5 s left gives 0.5.
		fillAmountBoost.transform.GetChild(0).GetComponent<Image>().fillAmount = 1f - time / amount;
		while (time >= 0f)
		{
			yield return null;
			time -= Time.deltaTime;
			fillAmountBoost.transform.GetChild(0).GetComponent<Image>().fillAmount = 1f - time / amount;
		}
		fillAmountBoost.SetActive(false);
		// Clearing the flag here is what lets a boost-driven power or motor loop end.
		if (boostPower)
		{
			boostPower = false;
		}
		else
		{
			boostMotor = false;
		}
	}

	private IEnumerator PowerAM()
	{
		// Waits one frame before starting.
		yield return null;
		StartCoroutine(StartBonus("SUPER POWER", spritepower));
		SoundManager.instance.powerActive.PlayClip();
		MissionCTL.Current.AddValue(EMission.USING_SUPERPOWER,1);
		float time = hero.GetvaluePower();
		StartCoroutine(FillAmountBoost(time, hero.GetvaluePower()));
		fillAmountBoost.transform.GetChild(1).GetComponent<Image>().sprite = sPower;
		isPower = true;
		GameController.instance.speed = 12f;
		transform.GetChild(6).gameObject.SetActive(true);
		bool isBreak = false;
		// The loop ends only when time is used up, no boost is active, and the last pass found no
		// target, so a dash chain isn't cut off mid-way.
		while (time > 0f || boostPower || !isBreak)
		{
			if (!SoundManager.instance.superpower.isPlaying)
			{
				SoundManager.instance.superpower.PlayClip();
			}
			// When GameController returns an object for the player's position and 10, the player
			// jumps to 3 units left of it and plays a strike.
			GameObject obj = GameController.instance.GetObjectPool(transform.position, 10f);
			if (obj != null)
			{
				isBreak = false;
				instance.transform.position = obj.transform.position + Vector3.left * 3f;
				GetComponent<SkeletonGhost>().enabled = true;
				_animation.state.SetAnimation(1, attack[2].name, false);
				_animation.timeScale = attack[2].speed;
				SoundManager.instance.attack1.PlayClip();
				// Each strike holds for 0.2 s and that time is taken from the power timer, along
				// with the frame time below.
				yield return new WaitForSeconds(0.2f);
				time -= 0.2f;
				GetComponent<SkeletonGhost>().enabled = false;
			}
			else
			{
				// With no target, the player returns to the rest position.
				isBreak = true;
				instance.transform.localPosition = new Vector3(-5f, -2.7f);
			}
			time -= Time.deltaTime;
			yield return null;
		}
		instance.transform.localPosition = new Vector3(-5f, -2.7f);
		StartCoroutine(DisablePower());
	}

	private IEnumerator DisablePower()
	{
		fillAmountBoost.SetActive(false);
		transform.GetChild(6).gameObject.SetActive(false);
		// isPower stays set until the speed has eased back, so Update keeps input blocked and x
		// unpinned until then.
		yield return StartCoroutine(Deceleration());
		SoundManager.instance.superpower.Stop();
		isPower = false;
		GameController.instance.speed = 6f;
		fillPower += 10;
		countPower = 0;
		// A pending motor boost starts now that power is over.
		if (boostMotor)
		{
			StartCoroutine(Motor());
		}
	}

	private IEnumerator Deceleration()
	{
		while (GameController.instance.speed > 6f)
		{
			// Speed falls by 6 per second, so from 12 it takes about one second to reach 6.
			GameController.instance.speed -= Time.deltaTime * 6f;
			yield return null;
		}
		GameController.instance.speed = 6f;
	}

	private IEnumerator StartBonus(string s, Sprite sprite)
	{
		yield return null;
		// WaitForSeconds uses scaled time, so at 0.1 the banner stays about 2 real seconds.
		Time.timeScale = 0.1f;
		ui.startBonus.SetActive(true);
		ui.startBonus.transform.GetChild(1).GetComponent<Text>().text = s;
		ui.startBonus.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = sprite;
		yield return new WaitForSeconds(0.2f);
		ui.startBonus.SetActive(false);
		Time.timeScale = 1f;
	}

	private IEnumerator Motor()
	{
		yield return null;
		StartCoroutine(StartBonus("MOTOR", spritemotor));
		SoundManager.instance.motorActive.PlayClip();
		MissionCTL.Current.AddValue(EMission.USING_MOTOR,1);
		// The player mesh is hidden while the motor object stands in for it.
		GetComponent<MeshRenderer>().enabled = false;
		isMotor = true;
		GameController.instance.speed = 12f;
		objMotor.SetActive(true);
		transform.GetChild(6).gameObject.SetActive(true);
		StartCoroutine(FillAmountBoost(timeMotor, timeMotor));
		fillAmountBoost.transform.GetChild(1).GetComponent<Image>().sprite = sMotor;
		// Runs until the timer expires, or for as long as the motor boost flag stays set.
		while (timeMotor > 0f || boostMotor)
		{
			timeMotor -= Time.deltaTime;
			// The engine loop restarts only when the attack and activation sounds aren't playing.
			if (!SoundManager.instance.motor.isPlaying && !SoundManager.instance.motoattack.isPlaying && !SoundManager.instance.motorActive.isPlaying)
			{
				SoundManager.instance.motor.PlayClip();
			}
			yield return null;
		}
		DisableMotor();
	}

	private void DisableMotor()
	{
		transform.GetChild(6).gameObject.SetActive(false);
		SoundManager.instance.motor.Stop();
		objMotor.SetActive(false);
		// Leaves a spawned motorbike behind before the player mesh returns.
		CreateMoto();
		GameController.instance.speed = 6f;
		GetComponent<MeshRenderer>().enabled = true;
		isMotor = false;
	}

	private void CreateMoto()
	{
		GameObject newMoto = Instantiate(moto, transform.position + Vector3.up, Quaternion.identity);
		// Launches the bike forward and up; the small force at a random offset within 0.5 also
		// sets it turning.
		newMoto.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000f, 200f));
		newMoto.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(UnityEngine.Random.Range(1f, 1f), UnityEngine.Random.Range(1f, 1f)), new Vector2(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)));
	}

	private IEnumerator Tank()
	{
		yield return null;
		StartCoroutine(StartBonus("TANK", spritetank));
		SoundManager.instance.tankActive.PlayClip();
		MissionCTL.Current.AddValue(EMission.USING_TANK,1);
		isTank = true;
		// The tank position is kept relative to the camera, starting 15 units left of it.
		Vector3 offset = new Vector3(-15f, -2.6f);
		SoundManager.instance.tank.PlayClip();
		objTank.transform.position = offset + MainCamera.position;
		objTank.SetActive(true);
		GameController.instance.speed = 8f;
		// Jump bypasses Update's jump limit, so the player hops twice while the tank drives in at
		// 9 units per second: from -15 to -12, then to -5.
		Jump();
		while (true)
		{
			if (!SoundManager.instance.tank.isPlaying)
			{
				SoundManager.instance.tank.PlayClip();
			}
			offset += Vector3.right * Time.deltaTime * 9f;
			objTank.transform.position = offset + MainCamera.position;
			yield return null;
			if (offset.x >= -12f)
			{
				break;
			}
		}
		Jump();
		while (true)
		{
			if (!SoundManager.instance.tank.isPlaying)
			{
				SoundManager.instance.tank.PlayClip();
			}
			offset += Vector3.right * Time.deltaTime * 9f;
			objTank.transform.position = offset + MainCamera.position;
			yield return null;
			if (offset.x >= -5f)
			{
				break;
			}
		}
		// The tank timer and bar start only once the tank has arrived.
		StartCoroutine(FillAmountBoost(timeTank, timeTank));
		fillAmountBoost.transform.GetChild(1).GetComponent<Image>().sprite = sTank;
		while (timeTank > 0f)
		{
			if (!SoundManager.instance.tank.isPlaying)
			{
				SoundManager.instance.tank.PlayClip();
			}
			if (transform.position.y <= -1f)
			{
				// The player mesh is hidden once the player is low enough to sit in the tank.
				GetComponent<MeshRenderer>().enabled = false;
			}
			timeTank -= Time.deltaTime;
			yield return null;
		}
		
		StartCoroutine(DisableTank());
	}

	private IEnumerator DisableTank()
	{
		// isTank is cleared first, so Update's jump and collision rules apply again during the
		// exit.
		isTank = false;
		Vector3 offset = objTank.transform.position - MainCamera.position;
		Jump();
		GetComponent<MeshRenderer>().enabled = true;
		while (true)
		{
			if (!SoundManager.instance.tank.isPlaying)
			{
				SoundManager.instance.tank.PlayClip();
			}
			// The tank drives off to the right at 10 units per second, with a jump at x 0 and
			// removal past x 15.
			offset += Vector3.right * Time.deltaTime * 10f;
			objTank.transform.position = offset + MainCamera.position;
			yield return null;
			if (offset.x > 0f)
			{
				break;
			}
		}
		Jump();
		while (true)
		{
			if (!SoundManager.instance.tank.isPlaying)
			{
				SoundManager.instance.tank.PlayClip();
			}
			offset += Vector3.right * Time.deltaTime * 10f;
			objTank.transform.position = offset + MainCamera.position;
			yield return null;
			if (offset.x > 15f)
			{
				break;
			}
		}
		SoundManager.instance.tank.Stop();
		GameController.instance.speed = 6f;
		objTank.SetActive(false);
	}

	private IEnumerator Copter()
	{
		yield return null;
		StartCoroutine(StartBonus("COPTER", spritecopter));
		SoundManager.instance.copterActive.PlayClip();
		MissionCTL.Current.AddValue(EMission.USING_COPTER,1);
		SoundManager.instance.copter.PlayClip();
		isCopter = true;
		objCopter.SetActive(true);
		// The copter starts 10 units left and 3 up from the camera and flies in at 10 units per
		// second to x -2; firing starts immediately.
		Vector3 offset = Vector3.left * 10f + Vector3.up * 3f;
		objCopter.transform.position = MainCamera.position + offset;
		StartCoroutine(copterfire);
		while (true)
		{
			offset += Vector3.right * 10f * Time.deltaTime;
			objCopter.transform.position = MainCamera.position + offset;
			if (offset.x >= -2f)
			{
				break;
			}
			yield return null;
		}
		StartCoroutine(FillAmountBoost(timeCopter, timeCopter));
		fillAmountBoost.transform.GetChild(1).GetComponent<Image>().sprite = sCopter;
		// Only CopterFire lowers timeCopter, by 0.1 per shot cycle.
		while (timeCopter > 0f)
		{
			yield return null;
		}
		while (true)
		{
			offset += Vector3.right * 10f * Time.deltaTime;
			objCopter.transform.position = MainCamera.position + offset;
			if (offset.x >= 10f)
			{
				break;
			}
			yield return null;
		}
		// Stops the same enumerator that was started, using the field created in Start.
		StopCoroutine(copterfire);
		objCopter.SetActive(false);
		isCopter = false;
	}

	private IEnumerator CopterFire()
	{
		while (true)
		{
			if (!SoundManager.instance.copter.isPlaying)
			{
				SoundManager.instance.copter.PlayClip();
			}
			// Fires a 10-unit ray down and to the right with a little horizontal jitter: layer 9
			// objects are destroyed, and layer 11 hits spawn a ground effect and record the impact
			// point.
			RaycastHit2D[] hits = Physics2D.RaycastAll(objCopter.transform.position, new Vector3(1, -1, 0) + Vector3.right * UnityEngine.Random.Range(-0.2f, 0.2f), 10f);
			Vector3 groundHit = Vector3.zero;
			foreach (RaycastHit2D hit in hits)
			{
				if (hit.collider.gameObject.layer == 9)
				{
					GameController.instance.DestroyObject(hit.collider.gameObject, 3, 1);
				}
				if (hit.collider.gameObject.layer == 11)
				{
					groundHit = new Vector3(hit.point.x, hit.point.y, -1f);
					Instantiate(effGroundHit, groundHit, Quaternion.identity);
				}
			}
			LineRenderer l = objCopter.GetComponent<LineRenderer>();
			l.enabled = true;
			Vector3 origin = objCopter.transform.position + Vector3.forward;
			
			// The tracer covers one third of the line from the copter to the impact point,
			// starting at a random fraction between 0 and 2/3. For example, 0.5 draws from the
			// midpoint to five sixths of the way. If no ground was hit, groundHit stays at
			// Vector3.zero.
			Vector3 dir = groundHit - origin;
			dir = dir / 3f;
			float startFraction = UnityEngine.Random.Range(0f, 0.6666667f);
			origin = origin * (1f - startFraction) + groundHit * startFraction;
			l.SetPosition(0,origin);
			l.SetPosition(1,origin + dir);
			// A cycle shows the tracer for 0.06 s and hides it for 0.04 s, so 0.1 taken from the
			// timer matches the time spent.
			yield return new WaitForSeconds(0.06f);
			l.enabled = false;
			yield return new WaitForSeconds(0.04f);
			timeCopter -= 0.1f;
		}
	}

	private void DisableLineRender2()
	{
		objCopter.GetComponent<LineRenderer>().enabled = false;
	}

	public void SwitchWeapon(WeaponName _weapon)
	{
		if (_weapon == WeaponName.sword)
		{
			// Changing the initial skin and calling Reset rebuilds the skeleton so the new weapon
			// shows.
			_animation.initialSkinName = "Sword1";
			_animation.Reset();
			bullet = 0;
			weapon = _weapon;
			countdown = sword.GetValueReload();
		}
		else if (_weapon == WeaponName.shotgun1)
		{
			_animation.initialSkinName = "Gun1";
			_animation.Reset();
			bullet = (int)gun1.GetValueFlipSize();
			weapon = _weapon;
			countdown = gun1.GetValueReload();
		}
		else if (_weapon == WeaponName.shotgun2)
		{
			// Selecting the second gun also satisfies the weapon-switch tutorial step.
			GameController.instance.tutorialSwitchWeapon = true;
			_animation.initialSkinName = "Gun2";
			_animation.Reset();
			bullet = (int)gun1.GetValueFlipSize();
			countdown = gun2.GetValueReload();
			weapon = _weapon;
		}
		else if (_weapon == WeaponName.shotgun3)
		{
			_animation.initialSkinName = "Gun3";
			_animation.Reset();
			bullet = (int)gun1.GetValueFlipSize();
			countdown = gun3.GetValueReload();
			weapon = _weapon;
		}
	}

	public void TakeDame(int dame)
	{
		// No damage while dead or during power, tank or motor.
		if (health <= 0 || isPower || isTank || isMotor)
		{
			return;
		}
		if (!istakedame)
		{
			// In the tutorial, damage applies only while health is above 10, so health 10 stays 10
			// there.
			if (!GameController.instance.istutorial || health > 10)
			{
				health -= dame;
			}
			// Child 2 is shown as the hit indicator; TakeDame2 hides it after one second.
			transform.GetChild(2).gameObject.SetActive(true);
			if (health > 0)
			{
				istakedame = true;
				Invoke("TakeDame2", 1f);
			}
			else
			{
				Die();
			}
		}
	}

	private void TakeDame2()
	{
		istakedame = false;
		transform.GetChild(2).gameObject.SetActive(false);
	}
	

	public void Revive()
	{
		
		// Only restores the looping run animation. Update replays the death animation while health
		// is at or below zero, so health has to be raised for the run pose to stay.
		_animation.loop = true;
		_animation.AnimationName = run.name;
		_animation.timeScale = run.speed;
		MissionCTL.Current.AddValue(EMission.USING_REVIVE,1);

	}
	
	private void Die()
	{
		SoundManager.instance.die.PlayClip();
		transform.GetChild(3).gameObject.SetActive(false);
		// The death clip plays once on track 1 and is also set as the base animation, then the
		// revive panel opens.
		_animation.state.SetAnimation(1, dieAM.name, false);
		_animation.loop = false;
		_animation.AnimationName = dieAM.name;
		_animation.timeScale = dieAM.speed;
		ui.PanelRevive();
	}

    
}
