// Stand-in for the Unity engine (not the engine itself): only so that a script's using of this namespace compiles.
namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
