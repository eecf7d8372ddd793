/*
 * Remaps the graphic's mesh UVs to a sub-rectangle given as fractions of their current bounds,
 * then rebuilds the triangle stream. Each inspector edit toggles the object off and on so the mesh
 * is regenerated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteUv : MonoBehaviour, IMeshModifier
{
    [SerializeField] private Rect _uvRect;

    public Rect UvRect
    {
        get { return _uvRect; }
        set { _uvRect = value; }
    }

    public void ModifyMesh(Mesh mesh)
    {
    }

    public void OnValidate()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void ModifyMesh(VertexHelper verts)
    {
        var vertices = new List<UIVertex>();

        verts.GetUIVertexStream(vertices);

        // Calculate mesh rect
        float xmin = 1, xmax = 0, ymin = 1, ymax = 0;
        // Bounds start inverted (min 1, max 0), so the first UV in 0..1 sets each bound.
        for (int i = 0; i < vertices.Count; i++)
        {
            xmin = Mathf.Min(xmin, vertices[i].uv0.x);
            ymin = Mathf.Min(ymin, vertices[i].uv0.y);
            xmax = Mathf.Max(xmax, vertices[i].uv0.x);
            ymax = Mathf.Max(ymax, vertices[i].uv0.y);
        }

        var meshRect = new Rect(
            _uvRect.x * (xmax - xmin),
            _uvRect.y * (ymax - ymin),
            _uvRect.width * (xmax - xmin),
            _uvRect.height * (ymax - ymin));

        var meshRectOffset = new Vector2(xmin, ymin);

        for (int i = 0; i < vertices.Count; i++)
        {
            var copy = vertices[i];

            // Example with UV bounds 0..1 and _uvRect (0.5, 0, 0.5, 1): u 0 maps to 0.5 and u 1
            // maps to 1, while v is unchanged.
            copy.uv0 = Vector2.Scale(vertices[i].uv0 - new Vector2(xmin, ymin), _uvRect.size) +
                       meshRect.min +
                       meshRectOffset;

            vertices[i] = copy;
        }

        verts.Clear();
        verts.AddUIVertexTriangleStream(vertices);
    }
}
