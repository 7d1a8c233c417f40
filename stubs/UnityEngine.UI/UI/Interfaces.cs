// Stand-in for the canvas, mesh and layout interfaces of UnityEngine.UI (Unity UI package).
using UnityEngine;

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        /// <summary>
        /// Only PreRender is declared; Unity's enum also has Prelayout, Layout, PostLayout,
        /// LatePreRender and MaxUpdateValue.
        /// </summary>
        PreRender = 3
    }

    public interface ICanvasElement
    {
    }

    public interface IClippable
    {
    }

    public interface IMaskable
    {
    }

    public interface IMaterialModifier
    {
    }

    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutController
    {
    }

    public interface ILayoutGroup : ILayoutController
    {
    }

    public interface ILayoutSelfController : ILayoutController
    {
    }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }
}
