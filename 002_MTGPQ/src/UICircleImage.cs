/*
 * Replaces an Image or RawImage mesh with a disc of _edgeCount triangles fanned around the pivot,
 * textured with a circle cut from the sprite's or raw image's UVs; other Graphic types keep their
 * mesh. Update, which also runs in the editor, marks the vertices dirty when the edge count
 * changes and raises it to at least 4.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(Graphic))]
public class UICircleImage : MonoBehaviour, IMeshModifier
{
    [SerializeField] private int _edgeCount;

    private Graphic _graphic;
    private int _lastEdgeCount = -1;
    
    /// <summary>
    /// Scales the vertical UV offset of the rim points: 1 samples a circle, and 0.5 samples an
    /// ellipse half as tall.
    /// </summary>
    public float YRatio = 1;

    private void OnEnable()
    {
        _graphic = GetComponent<Graphic>();
    }

    private void Update()
    {
        if (_graphic == null)
        {
            OnEnable();
        }

        if (_lastEdgeCount != _edgeCount)
        {
            _graphic.SetVerticesDirty();
            _edgeCount = Mathf.Max(_edgeCount, 4);
            _lastEdgeCount = _edgeCount;
        }
    }

    public void ModifyMesh(Mesh mesh)
    {
    }

    public void ModifyMesh(VertexHelper verts)
    {
        Rect uv;
        if (_graphic is Image)
        {
            var img = (Image) _graphic;
            var sprite = img.sprite;
            if (sprite == null)
            {
                uv = new Rect(0, 0, 1, 1);
            }
            else
            {
                uv = sprite.textureRect;
                var texture = sprite.texture;
                // Converts the pixel rect to 0..1 UVs, e.g. width 64 at x 128 in a 512-wide
                // texture gives x 0.25 and width 0.125.
                uv = new Rect(uv.xMin / texture.width, uv.yMin / texture.height, uv.width / texture.width, uv.height / texture.height);
            }
        }
        else if (_graphic is RawImage)
        {
            var img = (RawImage)_graphic;
            uv = img.uvRect;
        }
        else
        {
            return;
        }

        var scale = ((RectTransform)transform).sizeDelta;
        // The radius is half the smaller side, e.g. 200 by 100 gives 50; uvRad likewise takes the
        // smaller UV side.
        var radius = Mathf.Min(scale.x, scale.y) / 2;
        var uvRad = Mathf.Min(uv.width, uv.height);

        var center = new UIVertex
        {
            position = Vector3.zero,
            uv0 = uv.center,
            color = _graphic.color
        };

        var radian = 360f / _edgeCount * Mathf.Deg2Rad;

        var list = new List<UIVertex>();
        for (int i = 0, imax = _edgeCount; i < imax; i++)
        {
            // x takes the sine and y the cosine, so rim point 0 sits straight above the centre and
            // the points advance clockwise.
            var cos = Mathf.Sin(radian * i);
            var sin = Mathf.Cos(radian * i);

            list.Add(center);

            list.Add (new UIVertex
            {
                position = new Vector3(cos, sin, 0) * radius,
                uv0 = (Vector2.Scale(new Vector2(1, YRatio), new Vector2(cos, sin)) / 2f) * uvRad + uv.center,
                color = _graphic.color
            });

            // The modulo wraps the last triangle back to rim point 0, which closes the disc.
            cos = Mathf.Sin(radian * ((i + 1) % imax));
            sin = Mathf.Cos(radian * ((i + 1) % imax));

            list.Add(new UIVertex
            {
                position = new Vector3(cos, sin, 0) * radius,
                uv0 = (Vector2.Scale(new Vector2(1, YRatio), new Vector2(cos, sin)) / 2f) * uvRad + uv.center,
                color = _graphic.color
            });
        }
        verts.Clear();
        verts.AddUIVertexTriangleStream(list);
    }
}
