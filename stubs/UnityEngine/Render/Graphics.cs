// Stand-in for UnityEngine.Graphics, GL, Gizmos, GUI and GUIUtility (Unity engine): nothing is drawn; state that is set is kept.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Graphics
    {
        public static GraphicsTier activeTier { get; set; } = GraphicsTier.Tier3;

        // A plain copy keeps the pixels of a Texture2D of the same size; a material draws nothing.
        public static void Blit(Texture source, RenderTexture dest)
        {
            RenderTexture.active = dest;
            var from = source as Texture2D;
            if (from != null && dest != null && from.width == dest.width && from.height == dest.height)
            {
                dest.pixels = from.GetPixels();
            }
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1)
        {
            RenderTexture.active = dest;
        }
    }

    public sealed class GL
    {
        public static bool sRGBWrite { get; set; }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawIcon(Vector3 center, string name, bool allowScaling)
        {
        }
    }

    public class GUI
    {
        public static void Label(Rect position, string text)
        {
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return value;
        }
    }

    public class GUIUtility
    {
    }
}
