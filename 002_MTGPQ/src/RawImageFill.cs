/*
 * Cuts a quad-shaped UI mesh down to a partial fill during the graphic's mesh rebuild. ModifyMesh
 * picks a handler by the origin corner. The BottomLeft and TopLeft handlers only reorder the
 * six-vertex triangle stream so that other corners sit in the fixed slots, then pass it to
 * ModifyTopRight. ModifyTopRight does the cut by sliding one vertex along an edge according to
 * _fillAmount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class RawImageFill : MonoBehaviour, IMeshModifier
{
    [SerializeField] private Image.Origin90 _origin;
    /// <summary>
    /// Vector Lerp clamps its factor, so values above 1 draw like 1 and values below 0 draw like 0.
    /// </summary>
    [SerializeField] private float _fillAmount = 1f;
    [SerializeField] private bool _fillClockwise = true;

    public void ModifyMesh(Mesh mesh)
    {
    }

    public void ModifyMesh(VertexHelper verts)
    {
        switch (_origin)
        {
            case Image.Origin90.BottomLeft:
                ModifyBottomLeft(verts);
                break;
            case Image.Origin90.TopLeft:
                ModifyTopLeft(verts);
                break;
            case Image.Origin90.TopRight:
                ModifyTopRight(verts);
                break;
            case Image.Origin90.BottomRight:
                ModifyBottomRight(verts);
                break;
        }
    }

    private void ModifyBottomLeft(VertexHelper helper)
    {
        // Treats the stream as two triangles in slots 0-2 and 3-5; fewer than six vertices throws,
        // and any extra vertices are dropped.
        var list = new List<UIVertex>();
        helper.GetUIVertexStream(list);
        helper.Clear();
        // Rebuilds the quad as triangles from slots 2, 4, 0 and 0, 1, 2, which rotates the corners
        // that land in the slots ModifyTopRight edits.
        helper.AddUIVertexTriangleStream(new List<UIVertex>
        {
            list[2],
            list[4],
            list[0],
            list[0],
            list[1],
            list[2]
        });

        ModifyTopRight(helper);
    }

    private void ModifyTopLeft(VertexHelper helper)
    {
        var list = new List<UIVertex>();
        helper.GetUIVertexStream(list);
        helper.Clear();

        helper.AddUIVertexTriangleStream(new List<UIVertex>
        {
            list[4],
            list[0],
            list[1],
            list[1],
            list[2],
            list[4]
        });

        ModifyTopRight(helper);
    }

    private void ModifyTopRight(VertexHelper helper)
    {
        var list = new List<UIVertex>();
        helper.GetUIVertexStream(list);
        helper.Clear();

        if (_fillClockwise)
        {
            // Above one half the second triangle stays whole and the first shrinks: slot 1 slides
            // from slot 0 toward its own place by (fill - 0.5) * 2. A fill of 0.75 stops it
            // halfway, and a fill of 1 leaves the quad unchanged.
            if (_fillAmount > 0.5f)
            {
                var vert = list[1];
                vert.uv0 = Vector2.Lerp(list[0].uv0, list[1].uv0, (_fillAmount - 0.5f) * 2f);
                vert.position = Vector2.Lerp(list[0].position, list[1].position, (_fillAmount - 0.5f) * 2f);
                var temp = new List<UIVertex>
                {
                    list[0],
                    vert,
                    list[2],
                    list[3],
                    list[4],
                    list[5]
                };
                helper.AddUIVertexTriangleStream(temp);
            }
            else
            {
                // At or below one half only the second triangle remains, with its last vertex
                // sliding from slot 4 toward slot 5 by fill * 2. A fill of 0.25 stops it halfway,
                // and a fill of 0 collapses the triangle to nothing.
                var vert = list[5];
                vert.uv0 = Vector2.Lerp(list[4].uv0, list[5].uv0, _fillAmount * 2f);
                vert.position = Vector3.Lerp(list[4].position, list[5].position, _fillAmount * 2f);
                var temp = new List<UIVertex>
                {
                    list[3],
                    list[4],
                    vert,
                };
                helper.AddUIVertexTriangleStream(temp);
            }
        }
        else
        {
            // Mirrors the clockwise upper half: the first triangle stays whole and slot 4 slides
            // from slot 5 back toward its place, so here the second triangle shrinks first.
            if (_fillAmount > 0.5f)
            {
                var vert = list[4];
                vert.uv0 = Vector2.Lerp(list[5].uv0, list[4].uv0, (_fillAmount - 0.5f) * 2f);
                vert.position = Vector2.Lerp(list[5].position, list[4].position, (_fillAmount - 0.5f) * 2f);
                var temp = new List<UIVertex>
                {
                    list[0],
                    list[1],
                    list[2],
                    list[3],
                    vert,
                    list[5]
                };
                helper.AddUIVertexTriangleStream(temp);
            }
            else
            {
                var vert = list[1];
                vert.uv0 = Vector2.Lerp(list[1].uv0, list[0].uv0, _fillAmount * 2f);
                vert.position = Vector3.Lerp(list[1].position, list[0].position, _fillAmount * 2f);
                var temp = new List<UIVertex>
                {
                    list[0],
                    vert,
                    list[2],
                };
                helper.AddUIVertexTriangleStream(temp);
            }
        }
    }
}
