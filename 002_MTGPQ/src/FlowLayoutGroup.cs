/*
 * A uGUI layout group that places children left to right at their own rect sizes, wrapping to a
 * new row when the next child would not fit the width. The horizontal input asks for a roughly
 * square grid of cellSize cells. The vertical input reports the height measured by the last
 * placement pass, kept in _preferedHeight. SetCellsAlongAxis records that height, and a later
 * CalculateLayoutInputVertical, triggered by child-count or hierarchy changes, publishes it.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Layout/Flow Layout Group", 153)]
public class FlowLayoutGroup : LayoutGroup
{
    public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 };
    public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 };

    [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
    [SerializeField] protected Vector2 m_Spacing = Vector2.zero;

    /// <summary>
    /// Height of the rows placed in the last SetCellsAlongAxis pass, excluding padding. It is 0
    /// until the first pass.
    /// </summary>
    private float _preferedHeight = 0;

    private int _lastChildCount;
    
    private int cellsPerMainAxis, actualCellCountX, actualCellCountY;
    private int positionX;
    private int positionY;
    private float totalWidth = 0;
    private float totalHeight = 0;

    protected FlowLayoutGroup()
    {
    }

    public Vector2 cellSize { get { return m_CellSize; } set { SetProperty(ref m_CellSize, value); } }
    public Vector2 spacing { get { return m_Spacing; } set { SetProperty(ref m_Spacing, value); } }

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        int minColumns = 0;
        int preferredColumns = 0;

        minColumns = 1;
        // The preferred width fits ceil(sqrt(n)) cells, and the minimum is one column. For
        // example, 10 children give 4 columns; with cell 100 and spacing 10 that is padding + 430.
        preferredColumns = Mathf.CeilToInt(Mathf.Sqrt(rectChildren.Count));

        SetLayoutInputForAxis(padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x,
            padding.horizontal + (cellSize.x + spacing.x) * preferredColumns - spacing.x,
            -1, 0);
        SetDirty();
    }

    void LateUpdate()
    {
        // Polls the child count every frame so the reported height is refreshed when children are
        // added or removed.
        if (_lastChildCount != transform.childCount)
        {
            _lastChildCount = transform.childCount;
            CalculateLayoutInputVertical();
        }
    }

    public override void CalculateLayoutInputVertical()
    {
        // Reports what the last SetCellsAlongAxis pass measured, so the value lags until that pass
        // runs again.
        float y = padding.vertical + _preferedHeight;
        SetLayoutInputForAxis(y, y, -1, 1);
        SetDirty();
    }

    public override void SetLayoutHorizontal()
    {
        // Each axis callback places every child on both axes and remeasures the height.
        SetCellsAlongAxis(0);
    }

    public override void SetLayoutVertical()
    {
        SetCellsAlongAxis(1);
    }

    protected override void OnCanvasHierarchyChanged()
    {
        base.OnCanvasHierarchyChanged();
        CalculateLayoutInputVertical();
    }

    protected override void OnTransformChildrenChanged()
    {
        base.OnTransformChildrenChanged();
        CalculateLayoutInputVertical();
    }

    private void SetCellsAlongAxis(int axis)
    {
        var rectTransform = this.rectTransform;
        var rect = rectTransform.rect;
        float width = rect.size.x;
        float height = rect.size.y;

        int cellCountX = 1;
        int cellCountY = 1;
        // These are the cell counts that fit the rect. The 0.001 tolerance keeps an exact fit from
        // rounding down: width 330, no padding, cell 100 and spacing 10 give floor(340.001/110) =
        // 3.
        if (cellSize.x + spacing.x <= 0)
            cellCountX = int.MaxValue;
        else
            cellCountX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));

        if (cellSize.y + spacing.y <= 0)
            cellCountY = int.MaxValue;
        else
            cellCountY = Mathf.Max(1, Mathf.FloorToInt((height - padding.vertical + spacing.y + 0.001f) / (cellSize.y + spacing.y)));

        cellsPerMainAxis = cellCountX;
        // These grid counts only size requiredSpace for the alignment start offset; placement
        // below uses each child's own size.
        actualCellCountX = Mathf.Clamp(cellCountX, 1, rectChildren.Count);
        actualCellCountY = Mathf.Clamp(cellCountY, 1, Mathf.CeilToInt(rectChildren.Count / (float)cellsPerMainAxis));

        Vector2 requiredSpace = new Vector2(
            actualCellCountX * cellSize.x + (actualCellCountX - 1) * spacing.x,
            actualCellCountY * cellSize.y + (actualCellCountY - 1) * spacing.y
        );
        Vector2 startOffset = new Vector2(
            GetStartOffset(0, requiredSpace.x),
            GetStartOffset(1, requiredSpace.y)
        );

        totalWidth = 0;
        totalHeight = 0;
        Vector2 t = Vector2.zero;
    
        for (int i = 0; i < rectChildren.Count; i++)
        {
            // Children keep their current rect size and are placed at the running offsets, not
            // resized to cellSize.
            SetChildAlongAxis(rectChildren[i], 0, startOffset.x + totalWidth, rectChildren[i].rect.size.x);
            SetChildAlongAxis(rectChildren[i], 1, startOffset.y + totalHeight, rectChildren[i].rect.size.y);
            
            t = spacing;
            
            totalWidth += rectChildren[i].rect.width + t[0];

            if (i < rectChildren.Count - 1)
            {
                // The wrap test includes the next child's trailing spacing. At width 330 with
                // 100-wide children and spacing 10: after three children totalWidth is 330, and
                // 330 + 110 > 330 wraps the fourth.
                if (totalWidth + rectChildren[i + 1].rect.width + t[0] > width)
                {
                    totalWidth = 0;
                    // The row height comes from the last child in the row, not the tallest.
                    totalHeight += rectChildren[i].rect.size.y + t[1];
                }
            }
            else
            {
                // The final row's height, plus one trailing spacing.y, is added after the last
                // child.
                totalHeight += rectChildren[i].rect.size.y + t[1];
            }
        }

        _preferedHeight = totalHeight;
    }
}
