/*
 * An item in a looping scroll rect exposes its RectTransform and gets and sets an integer index.
 */
namespace Framework
{
    public interface ILoopScrollRectItem
    {
        UnityEngine.RectTransform GetRectTransform();
        void SetIndex(int index);
        int GetIndex();
    }
}
