/*
 * Outlines a UI graphic by drawing recolored copies of its mesh at points on a circle around it,
 * then rebuilding the mesh from the extended triangle list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CircleOutline : BaseMeshEffect
{
    [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);  // デフォルトの影の色
    [SerializeField] private float m_EffectDistance = 1f;  
    [SerializeField] private int m_nEffectNumber = 4;
    [SerializeField] private bool m_UseGraphicAlpha = true;

public void SetColor(Color color) { m_EffectColor=color; }
public override void ModifyMesh(VertexHelper vertexHelper) { if(!IsActive()){return;}List<UIVertex> vertices=new List<UIVertex>();vertexHelper.GetUIVertexStream(vertices);ApplyCircleShadow(vertices);vertexHelper.Clear();vertexHelper.AddUIVertexTriangleStream(vertices);}
/// <summary>
/// Each vertex in [start,end) is appended unchanged, then its own slot is overwritten by the
/// offset, recolored copy, so the shadows come first in the list and the originals end up last,
/// drawing on top.
/// </summary>
private void ApplyShadow(List<UIVertex> vertices,int start,int end,float offsetX,float offsetY) { {UIVertex vertex;for(var index=start;index<end;index++){vertex=vertices[index];vertices.Add(vertex);Vector3 position=vertex.position;position.x+=offsetX;position.y+=offsetY;vertex.position=position;
// The vertex at vertices[index] is still the unmodified original here, so its alpha scales the
// shadow's alpha.
Color32 shadowColor=(Color32)m_EffectColor;if(m_UseGraphicAlpha){byte alpha=shadowColor.a;UIVertex original=vertices[index];shadowColor.a=(byte)(alpha*original.color.a/255f);}
vertex.color=shadowColor;vertices[index]=vertex;}}}
/// <summary>
/// Each pass works on the originals that the previous pass appended. With 4 steps, the offsets are
/// (d,0), (0,d), (-d,0) and (0,-d), and the vertex count grows fivefold.
/// </summary>
private void ApplyCircleShadow(List<UIVertex> vertices) { int start=0;var end=vertices.Count;for(var step=0;step<m_nEffectNumber;step++){float angle=6.28318548f*Convert.ToSingle(step)/Convert.ToSingle(m_nEffectNumber);float offsetX=m_EffectDistance*Mathf.Cos(angle);float offsetY=m_EffectDistance*Mathf.Sin(angle);ApplyShadow(vertices,start,end,offsetX,offsetY);start=end;end=vertices.Count;}}
}
