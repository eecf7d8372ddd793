/*
 * Turns the image content in quarter turns: vertex positions stay, and each vertex takes the UV of
 * a stream slot chosen from a per-rotation table. Zero leaves the mesh as built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRotateImage : MonoBehaviour, IMeshModifier
{
    [SerializeField] private Rotation _rotation;

    public enum Rotation
    {
        Zero,
        Ninety,
        OneEighty,
        TwoSeventy
    }

    public void ModifyMesh(Mesh mesh)
    {
    }

    public void ModifyMesh(VertexHelper verts)
    {
        if (_rotation == Rotation.Zero)
        {
            return;
        }

        var list = new List<UIVertex>();
        verts.GetUIVertexStream(list);

        // Copies the UVs first so each reassignment reads original values, not ones already
        // replaced in the loop below.
        var uvs = new[]
        {
            list[0].uv0,
            list[1].uv0,
            list[2].uv0,
            list[3].uv0,
            list[4].uv0,
            list[5].uv0
        };

        var uvIndices = GetUvIndices(_rotation);
        // Needs exactly six vertices: fewer fail in the copy above, and more run past the
        // six-entry table.
        for (int i = 0; i < list.Count; i++)
        {
            var vert = list[i];
            vert.uv0 = uvs[uvIndices[i]];
            list[i] = vert;
        }

        verts.Clear();
        verts.AddUIVertexTriangleStream(list);
    }

    private static int[] GetUvIndices(Rotation rotation)
    {
        // Entry i names the slot whose UV vertex i receives, e.g. for Ninety vertex 0 takes slot
        // 4's UV.
        var indices = new int[6];
        switch (rotation)
        {
            case Rotation.Ninety:
                indices[0] = 4;
                indices[1] = 0;
                indices[2] = 1;
                indices[3] = 1;
                indices[4] = 2;
                indices[5] = 4;
                break;

            case Rotation.OneEighty:
                indices[0] = 2;
                indices[1] = 4;
                indices[2] = 0;
                indices[3] = 5;
                indices[4] = 1;
                indices[5] = 2;
                break;

            case Rotation.TwoSeventy:
                indices[0] = 1;
                indices[1] = 2;
                indices[2] = 4;
                indices[3] = 4;
                indices[4] = 5;
                indices[5] = 1;
                break;
        }

        return indices;
    }
}
