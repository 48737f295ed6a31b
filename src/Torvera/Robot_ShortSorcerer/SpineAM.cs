/*
 * Pairs an animation name with a speed value.
 */
using System;

[Serializable]
public class SpineAM
{
	public string name;

	public float speed;
}
