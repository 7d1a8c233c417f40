// Stand-in for UnityEngine.UI.CanvasScaler (Unity UI package): keeps its settings, scales nothing.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class CanvasScaler : UIBehaviour
    {
        [SerializeField]
        protected float m_MatchWidthOrHeight = 0;

        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
    }
}
