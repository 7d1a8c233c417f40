/*
 * Adds a glow halo behind a UI Image by doubling its mesh and driving a shader material.
 * ModifyMesh pulls the triangle stream, and FindRect takes its bounding box. ApplyScaleAlloc then
 * turns the original vertices into zero-alpha copies enlarged about the box center and appends the
 * untouched originals after them, so the halo triangles come first in draw order. OnEnable creates
 * the material once, and UpdateMaterialParam pushes the settings into it on each rebuild.
 */
using UnityEngine;
 using System;
 using System.Collections.Generic;
 using UnityEngine.UI;
 
 namespace Framework {
     [RequireComponent(typeof(Image))]
     public class OuterGlow : BaseMeshEffect {
         /// <summary>
         /// Created in the first OnEnable and reused on later enables; UpdateMaterialParam does
         /// nothing while it is null.
         /// </summary>
         protected Material material;
 
         [SerializeField]
         [ColorUsage(true, true)]
         private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
 
         /// <summary>
         /// The color for the effect.
         /// </summary>
         /// <remarks>
         /// Default is black at half opacity.
         /// </remarks>
         public Color effectColor {
             get { return m_EffectColor; }
             // Unlike the other setters this does not call UpdateMaterialParam, so a new color
             // reaches the material only at the next mesh rebuild or other property change.
             set { m_EffectColor = value; }
         }
         [SerializeField]
         [Range(1, 5)]
         private float m_VertScale = 1;
         [SerializeField]
         [Range(0, 5)]
         private float m_PixelSize = 1;
         public float PixelSize {
             get { return m_PixelSize; }
             set {
                 m_PixelSize = value;
                 UpdateMaterialParam();
             }
         }
 
         [SerializeField]
         [Range(0, 5)]
         private float m_Strength = 1;
         /// <summary>
         /// Outer Glow Strength
         /// </summary>
         public float Strength {
             get { return m_Strength; }
             set {
                 m_Strength = value;
                 UpdateMaterialParam();
             }
         }
 
         public float VertScale {
             get { return m_VertScale; }
             set {
                 m_VertScale = value;
                 UpdateMaterialParam();
             }
         }
 
         private List<UIVertex> _m_verts = new List<UIVertex>();
 
         /// <summary>
         /// Returns (left, bottom, right, top), each truncated toward zero by the int cast, e.g. x
         /// = -3.7 gives -3 and 12.9 gives 12. With no vertices the sentinel extremes are returned.
         /// </summary>
         protected Vector4 FindRect() {
             int left = int.MaxValue;
             int bottom = int.MaxValue;
             int right = int.MinValue;
             int top = int.MinValue;
             int count = _m_verts.Count;
             for (int i = 0; i < count; i++) {
                 UIVertex end = _m_verts[i];
                 if (left > end.position.x) {
                     left = (int)end.position.x;
                 }
                 if (right < end.position.x) {
                     right = (int)end.position.x;
                 }
                 if (bottom > end.position.y) {
                     bottom = (int)end.position.y;
                 }
                 if (top < end.position.y) {
                     top = (int)end.position.y;
                 }
             }
             return new Vector4(left, bottom, right, top);
         }
 
         public override void ModifyMesh(VertexHelper vh) {
             if (!this.IsActive())
                 return;
 
             vh.GetUIVertexStream(this._m_verts);
             var _mRect = FindRect();
             Vector2 scaleCenter = new Vector2(
              (_mRect.x + _mRect.z) * 0.5f
              , (_mRect.y + _mRect.w) * 0.5f
              );
 
             // Runs on every rebuild so inspector edits to the serialized fields reach the
             // material even though they bypass the setters.
             UpdateMaterialParam();
             int lenth = _m_verts.Count;
             ApplyScaleAlloc(_m_verts, 0, lenth, scaleCenter);
 
             vh.Clear();
             vh.AddUIVertexTriangleStream(this._m_verts);
         }
 
         /// <summary>
         /// Each vertex in [start, end) is appended unchanged, then its slot is overwritten with a
         /// transparent copy scaled about center: with center (50, 50) and m_VertScale 1.5, (60,
         /// 40) becomes (65, 35). Appended items lie past end, so the loop never revisits them.
         /// </summary>
         protected void ApplyScaleAlloc(List<UIVertex> verts, int start, int end, Vector2 center) {
             // Reserving room up front lets the list grow at most once instead of reallocating
             // inside the loop.
             int neededCpacity = verts.Count + end - start;
             if (verts.Capacity < neededCpacity)
                 verts.Capacity = (neededCpacity);
             for (int i = start; i < end; i++) {
                 UIVertex v = verts[i];
                 verts.Add(v);
                 Vector3 pos = v.position;
                 pos.x = (pos.x - center.x) * m_VertScale + center.x;
                 pos.y = (pos.y - center.y) * m_VertScale + center.y;
                 v.position = pos;
                 v.color.a = 0; // set to transparent
                 verts[i] = v;
             }
         }
 
         protected override void OnEnable() {
             base.OnEnable();
             if (material == null) {
                 material = new Material(Shader.Find("UI/UIOuterGlow"));
             }
             this.GetComponent<Image>().material = material;
         }
 
         protected override void OnDisable() {
             base.OnDisable();
             // Restores the Image's default material while the effect is off; the created material
             // is kept for the next OnEnable.
             this.GetComponent<Image>().material = null;
         }
 
         protected void UpdateMaterialParam() {
             if (material) {
                 material.SetColor("_GlowColor", m_EffectColor);
                 material.SetFloat("_VertScale", m_VertScale);
                 material.SetFloat("_PixelSize", m_PixelSize);
                 material.SetFloat("_Strength", m_Strength);
             }
         }
     }
 }
