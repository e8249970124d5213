// Stand-in for the Unity engine, which is a host and is not rebuilt here: the namespace of its input
// events, which ButtonStart imports and no script calls into.
namespace UnityEngine.EventSystems
{
}
