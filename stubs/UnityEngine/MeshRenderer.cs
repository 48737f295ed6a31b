// Stand-in for Unity's MeshRenderer, written for this project: it draws nothing.
namespace UnityEngine;

public class MeshRenderer : Behaviour
{
}
