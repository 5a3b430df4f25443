// Stand-in for UnityEngine.Sprite: blank art.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
