// Stand-in for Unity's Vector3, written for this project.
namespace UnityEngine;

/// <summary>
/// Unlike Unity's Vector3, it has no conversion to or from Vector2, no == operator and no
/// float-first multiply.
/// </summary>
public struct Vector3
{
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z = 0f)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero => new Vector3(0f, 0f);
	public static Vector3 up => new Vector3(0f, 1f);
	public static Vector3 right => new Vector3(1f, 0f);
	public static Vector3 left => new Vector3(-1f, 0f);
	public static Vector3 forward => new Vector3(0f, 0f, 1f);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}
