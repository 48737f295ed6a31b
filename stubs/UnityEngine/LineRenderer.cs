// Stand-in for Unity's LineRenderer, written for this project: it keeps its points and draws nothing.
namespace UnityEngine;

public class LineRenderer : Behaviour
{
	private Vector3[] positions = new Vector3[2];

	public void SetPosition(int index, Vector3 position)
	{
		positions[index] = position;
	}
}
