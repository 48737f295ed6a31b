// Stand-in for Unity's Sprite, written for this project: a blank picture.
namespace UnityEngine;

public class Sprite
{
}
