// Stand-in for ProceduralImage (Unity UI asset): an Image subclass; draws nothing more than Image.
namespace UnityEngine.UI.ProceduralImage
{
    public class ProceduralImage : Image
    {
    }
}
