// Stand-in for UnityEngine.LayerMask (Unity engine): a bit mask over a fixed table of Unity's built-in layer names and the project's own layers.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        private static readonly string[] s_LayerNames = CreateLayerNames();

        private int m_Mask;

        private static string[] CreateLayerNames()
        {
            string[] names = new string[32];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = "";
            }
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            // The project's own layers, which the code names (in Unity they are the project's settings).
            names[8] = "CutscenesUnit";
            names[9] = "UIDialogue";
            names[10] = "TmpPlane";
            names[11] = "TmpExclude";
            return names;
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.m_Mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask = new LayerMask();
            mask.m_Mask = intVal;
            return mask;
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            return Array.IndexOf(s_LayerNames, layerName);
        }
    }
}
