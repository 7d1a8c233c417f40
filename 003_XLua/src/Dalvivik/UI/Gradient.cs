/*
 * Mesh effect that recolors every vertex of a UI graphic by its height. The color blends from
 * bottomColor at the lowest vertex to topColor at the highest. It copies the vertices out, finds
 * the y range, then writes each vertex back with the interpolated color.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace Dalvivik.UI
{
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        public Color32 topColor = Color.white;
        public Color32 bottomColor = Color.black;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!this.IsActive())
                return;

            int count = vh.currentVertCount;
            if (count == 0)
                return;

            List<UIVertex> vertexs = new List<UIVertex>();
            for (int i = 0; i < count; i++)
            {
                UIVertex vertex = new UIVertex();
                vh.PopulateUIVertex(ref vertex, i);
                vertexs.Add(vertex);
            }

            // Despite the names, bottomY ends up holding the largest y and topY the smallest, and
            // the lerp below relies on exactly that.
            float bottomY = vertexs[0].position.y;
            float topY = vertexs[0].position.y;

            for (int i = 1; i < count; i++)
            {
                float y = vertexs[i].position.y;
                if (y > bottomY)
                {
                    bottomY = y;
                }
                else if (y < topY)
                {
                    topY = y;
                }
            }

            float uiElementHeight = bottomY - topY;

            for (int i = 0; i < count; i++)
            {
                UIVertex vertex = vertexs[i];
                // t is 0 at the lowest vertex and 1 at the highest. For example, with a y range of
                // 0 to 40, a vertex at y 10 gets the color a quarter of the way from bottomColor
                // to topColor.
                Color32 color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - topY) / uiElementHeight);
                vertex.color = color;
                vh.SetUIVertex(vertex, i);
            }
        }
    }
}
