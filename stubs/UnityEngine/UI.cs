// Stand-in for the Unity engine's UI module (not the engine itself): the image that the HUD's digits use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
