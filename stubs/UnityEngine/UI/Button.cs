// Stand-in for UnityEngine.UI.Button: its image and its pressed look.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public SpriteState spriteState;

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}
