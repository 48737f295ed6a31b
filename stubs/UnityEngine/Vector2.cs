// Stand-in for Unity's Vector2, written for this project.
namespace UnityEngine;

public struct Vector2
{
	public float x;
	public float y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static Vector2 zero => new Vector2(0f, 0f);

	public Vector2 normalized
	{
		get
		{
			float length = (float)System.Math.Sqrt(x * x + y * y);
			// A zero vector yields NaN here; Unity returns zero.
			return new Vector2(x / length, y / length);
		}
	}

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	/// <summary>
	/// The comparison is exact here; Unity's == allows a tiny tolerance.
	/// </summary>
	public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

	public override bool Equals(object other) => other is Vector2 v && this == v;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode();
	public override string ToString() => $"({x:0.00}, {y:0.00})";
}
