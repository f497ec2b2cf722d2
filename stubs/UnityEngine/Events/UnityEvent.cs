// Plain stand-in for the Unity engine: the UnityEngine.Events namespace, which one script imports
// and uses nothing from.
namespace UnityEngine.Events
{
    public class UnityEvent { }
}
