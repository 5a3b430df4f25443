// Stand-in for UnityEngine.UI.SpriteState.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
    }
}
