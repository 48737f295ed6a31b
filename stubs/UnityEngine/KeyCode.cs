// Stand-in for Unity's KeyCode, written for this project.
namespace UnityEngine;

public enum KeyCode
{
	Space,
	Mouse0,
	KeypadEnter
}
