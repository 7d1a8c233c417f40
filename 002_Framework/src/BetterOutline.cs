using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
[AddComponentMenu("UI/ToJ Effects/Better Outline", 0)]
[RequireComponent(typeof(Text))]  //创建一个描边
public class BetterOutline : Shadow   //继承 Shadow 组件，用阴影衍生出描边
{
	// List for re-use, with predefined minimum capacity
	List<UIVertex> m_Verts = new List<UIVertex>();  //顶点数组列表

	// Protected constructor due to extending Shadow
	protected BetterOutline() { }

	/// <summary>
	/// Adds eight outline copies under the glyphs: four diagonals, then left, right, bottom, top.
	/// </summary>
	public override void ModifyMesh(VertexHelper vh)  //顶点助手
	{
		if (!IsActive())
		{
			return;
		}

		// Copies go into the same list; each pass offsets the range from the previous end to the
		// current count.
		vh.GetUIVertexStream(m_Verts);

		int originalCount = m_Verts.Count;
		int start = 0;
		int end = 0;

		// diagonals
		for (int x = -1; x <= 1; x++)   //先取向量x，一重循环
		{
			for (int y = -1; y <= 1; y++)   //取向量y ，二重循环
			{
				if (x != 0 && y != 0)  //只处理对角方向
				{
					start = end;
					end = m_Verts.Count;   //获取顶点数
					// 0.707 is about 1/√2, so a diagonal copy sits at the same distance as the
					// straight ones, e.g. distance (2,2) gives offsets of about 1.41 per axis.
					ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, x * effectDistance.x * 0.707f, y * effectDistance.y * 0.707f);
				}
			}
		}

		// left
		start = end;
		end = m_Verts.Count;
		ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, -effectDistance.x, 0f);

		// right
		start = end;
		end = m_Verts.Count;
		ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, effectDistance.x, 0f);

		// bottom
		start = end;
		end = m_Verts.Count;
		ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, 0f, -effectDistance.y);

		// top
		start = end;
		end = m_Verts.Count;
		ApplyShadowZeroAlloc(m_Verts, effectColor, start, m_Verts.Count, 0f, effectDistance.y);

		// fake bold by shifting in y-axis
		// from http://forum.unity3d.com/threads/any-way-to-make-text-bold-on-text-ugui.268061/
		if (GetComponent<Text>().material.shader == Shader.Find("Text Effects/Fancy Text"))  //文字使用该shader时，清空描边顶点的uv1
		{
			// Only the first added-vertex count of entries is touched, which lie in front of the
			// original glyph vertices.
			for (int i = 0; i < (m_Verts.Count - originalCount); i++)
			{
				UIVertex tempVertex = m_Verts[i];
				tempVertex.uv1 = new Vector2(0, 0);
				m_Verts[i] = tempVertex;
			}
		}

		// The vertex helper is rebuilt from the list, which holds the outline copies plus the
		// original glyphs.
		vh.Clear();       //清除原有顶点
		vh.AddUIVertexTriangleStream(m_Verts);//写回顶点，给文字一层描边
	}
}
