// Stand-in for Unity's UnityEngine.SceneManagement, written for this project: nothing in it is called, only the namespace is used.
namespace UnityEngine.SceneManagement
{
}
