// Stand-in for the Spine runtime's SkeletonGhost, written for this project: the dash's ghost trail, drawn nowhere.
using UnityEngine;

namespace Spine.Unity;

public class SkeletonGhost : Behaviour
{
}
