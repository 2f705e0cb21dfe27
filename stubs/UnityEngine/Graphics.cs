// Stand-in for the engine's render textures and blits: nothing is drawn; a blit remembers the
// material it was given, as a frame debugger would show.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public int width;
        public int height;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Graphics
    {
        public static Material lastBlitMaterial;
        public static int blitCount;

        public static void Blit(Texture source, RenderTexture dest)
        {
            lastBlitMaterial = null;
            blitCount++;
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            lastBlitMaterial = mat;
            blitCount++;
        }
    }
}
