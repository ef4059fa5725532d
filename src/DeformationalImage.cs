/*
 * Draws a UI graphic as a triangle fan over editable vertex positions, with the last vertex as the
 * center and the texture mapped onto a circle. OnPopulateMesh gets indices and UVs from
 * SetIndicesAndUV, then emits one vertex per position in the graphic's color. SetVertices copies
 * new positions and sets a flag that Update turns into one rebuild; IsSetUpdate(true) makes Update
 * rebuild every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System.Linq;


[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(CanvasRenderer))]
public class DeformationalImage : Graphic
{
    [Header("--頂点座標")]
    [SerializeField]
    Vector2[] m_Vertices = new Vector2[3];

    [Header("--テクスチャ")]
    [SerializeField]
    Texture m_Texture;
    public override Texture mainTexture {
        get { return m_Texture; }
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        int[] tris = new int[(SegmentCount + 1) * 3];
        Vector2[] uv1 = new Vector2[m_Vertices.Length];

        SetIndicesAndUV(tris,uv1);

        var vertices = new List<UIVertex>();
        for (int i = 0; i < m_Vertices.Length; i++)
        {
            var vertex = new UIVertex();

            vertex.position = m_Vertices[i];
            vertex.color = color;
            vertex.uv0 = uv1[i];

            vertices.Add(vertex); 
        }

        vh.Clear();
        vh.AddUIVertexStream(
            vertices, 
            tris.ToList()
            );
    }



    //角度を入れて、方向ベクトルの出力
    protected static Vector2 DegreePolarPoint(float alpha)
    {
        return (new Vector2(Mathf.Cos(alpha * Mathf.Deg2Rad), Mathf.Sin(alpha * Mathf.Deg2Rad)));
    }



    //inspecter用!!!!!!!!!!!!!!!!!!!!!!!!!!

    public int SegmentCount {
        get {
            return (m_Vertices.Length + 2);
        }
    }

    private void SetIndicesAndUV(int[] tris, Vector2[] uv1)
    {
        // The last vertex is the fan center with UV (0.5, 0.5); each other vertex i gets a UV on a
        // circle of radius 0.5 at angle i * 360 / SegmentCount, e.g. with 3 vertices the step is
        // 72 degrees, so vertex 0 maps to (1, 0.5).
        int centerIndex = m_Vertices.Length - 1;
        Vector2 centerPosition = Vector2.one / 2f;
        uv1[centerIndex] = centerPosition;


        float sigma = 360f / SegmentCount;
        for (int i = 0; i < centerIndex; i++)
        {
            float alpha = (float)i * sigma;

            int tri_i = i * 3;
            // Triangle i joins vertex i, the center and the next vertex, wrapping by vertex count.
            tris[tri_i + 0] = i % m_Vertices.Length;
            tris[tri_i + 1] = centerIndex % m_Vertices.Length;
            tris[tri_i + 2] = (i + 1) % m_Vertices.Length;
            uv1[i] = (centerPosition + DegreePolarPoint(alpha) * 0.5f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (dirty)
        {
            // Cleared first so one SetVertices call causes one rebuild.
            dirty = false;

            SetAllDirty();
        }

        if (isSetUpdate)
        {
            SetAllDirty();
        }
    }

    //ここから下はアニメーションから参照される関数、引数を変えてはいけない

    /// <summary>
    /// objのdirtyをセットする関数。アニメーションからよびだすだけ。
    /// </summary>
    public void SetVertices(List<Vector2> LV2)
    {
        // LV2 needs at least as many entries as m_Vertices; extra entries are ignored.
        for(int i = 0; i < m_Vertices.Length; i++)
        {
            m_Vertices[i].x = LV2[i].x;
            m_Vertices[i].y = LV2[i].y;

            dirty = true;
        }
    }
    /// <summary>
    /// Leaves dirty unset, so the new positions show only at the next rebuild, such as one forced
    /// by IsSetUpdate(true).
    /// </summary>
    public void SetVerticesNoUpdate(List<Vector2> LV2)
    {
        for (int i = 0; i < m_Vertices.Length; i++)
        {
            m_Vertices[i].x = LV2[i].x;
            m_Vertices[i].y = LV2[i].y;
        }
    }

    public void IsSetUpdate(bool inDirty)
    {
        isSetUpdate = inDirty;
    }




    //dirtyを離しておく
    bool dirty;

    bool isSetUpdate;
}
