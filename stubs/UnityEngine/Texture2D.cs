// Stand-in for UnityEngine.Texture2D: a size and its pixels, never drawn.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }

        public int height { get; }

        public TextureWrapMode wrapMode { get; set; }

        public void SetPixel(int x, int y, Color color)
        {
            // Outside coordinates aren't clamped or repeated per wrapMode, unlike Unity.
            pixels[y * width + x] = color;
        }

        public void Apply()
        {
        }
    }
}
