/*
 * Holds one AudioSource field per game sound. Awake stores the component in the static instance,
 * so whichever SoundManager woke last is the one reached through instance. Until one is awake,
 * instance is null.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource run;

	public AudioSource jump;

	public AudioSource tankattack;

	public AudioSource motoattack;

	public AudioSource motor;

	public AudioSource attack1;

	public AudioSource attack2;

	public AudioSource attack3;

	public AudioSource gun1;

	public AudioSource gun2;

	public AudioSource gun3;

	public AudioSource coin;

	public AudioSource item;

	public AudioSource powerActive;

	public AudioSource superpower;

	public AudioSource motorActive;

	public AudioSource tankActive;

	public AudioSource tank;

	public AudioSource copterActive;

	public AudioSource copter;

	public AudioSource die;

	private void Awake()
	{
		instance = this;
	}
}
