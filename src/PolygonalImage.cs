/*
 * Builds a filled polygon or partial disc as a triangle fan for a UI graphic. Vertices are placed
 * around a ring plus one centre vertex stored last, with triangles fanning from each ring vertex
 * through the centre to the next index. UVs use the same directions around the texture's middle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PolygonalImage : PolygonalUIBase
{
        /// <summary>
        /// Scales each ring vertex's offset from the centre.
        /// </summary>
        [SerializeField]
        private float m_Radius = 1f;

        /// <summary>
        /// Fraction of a full turn the ring spans; 1 closes the shape, 0.5 gives half.
        /// </summary>
        [SerializeField]
        [Range(0f, 1f)]
        private float m_Circumference = 1f;

        public float Radius { get { return m_Radius; } protected set { m_Radius = value; } }

        public float Circumference { get { return m_Circumference; } protected set { m_Circumference = value; } }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Clamps to at least three and writes the result back to the inherited field.
            sides = Mathf.Max(sides, 3);
            // One ring vertex per side, one extra so the ring reaches its end angle, plus the
            // centre.
            float numPoints = sides + 1 + 1;
            var vertices = new Vector3[(int) numPoints];
            var indices = new int[(sides + 1)*3];
            var uv = new Vector2[vertices.Length];
    
            InitializeCircle(vertices,  indices, uv);
    
            List<UIVertex> list = new List<UIVertex>();
    
            for (var index = 0; index < vertices.Length; index++)
            {
                UIVertex vert = new UIVertex();
                vert.position = vertices[index];
                vert.color = this.m_Color;
                vert.uv0 = uv[index];
                list.Add(vert);
            }
            vh.Clear();
            vh.AddUIVertexStream(list, indices.ToList());
        }

        private void InitializeCircle(Vector3[] vertices, int[] indices, Vector2[] uv)
        {
            int last = vertices.Length - 1;

            var center = Vector2.one / 2;
            vertices[last] = Vector2.zero;
            vertices[last].z = transform.position.z;
            uv[last] = center;

            // Degrees between ring vertices; sides 6 with circumference 1 gives 60, so vertex 6
            // sits at 360.
            var rad = 360f * m_Circumference / (float) sides;

            for (int i = 0; i < last; i++)
            {
                float deg = i * rad;
                int j = i * 3;
    
                vertices[i] = DegreeToVector2(deg) * (this.m_Radius);
                vertices[i].z = transform.position.z;

                // Triangle i joins ring vertex i, the centre, and index i + 1.
                indices[j + 0] = i % vertices.Length;
                indices[j + 1] = last % vertices.Length;
                indices[j + 2] = (i + 1) % vertices.Length;
    
                // Same direction halved around (0.5, 0.5), so UVs stay independent of radius.
                uv[i] = center + DegreeToVector2(deg) * 0.5f;
            }
        }
}
