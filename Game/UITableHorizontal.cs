/*
 * Lays out an NGUI table left to right: Reposition replaces UITable's layout with
 * RepositionVariableSizeII, then keeps the table inside its panel when asked and raises
 * onReposition. Children fill a row of columns cells before wrapping, each column as wide as its
 * widest child and each row as tall as its tallest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITableHorizontal : UITable
{
    public override void Reposition()
    {
        if (Application.isPlaying && !mInitDone && NGUITools.GetActive(this))
            Init();
        mReposition = false;
        Transform myTrans = transform;

        List<Transform> list = GetChildList();
        if (list.Count > 0)
        {
            RepositionVariableSizeII(list);
        }

        if (keepWithinPanel && mPanel != null)
        {
            mPanel.ConstrainTargetToBounds(myTrans, true);
            UIScrollView sv = mPanel.GetComponent<UIScrollView>();
            if (sv != null)
                sv.UpdateScrollbars(true);
        }

        // Notify the widget that the parent has been repositioned
        if (onReposition != null)
            onReposition();
    }

    /// <summary>
    /// The first pass measures each child's scaled bounds and merges them per column and per row,
    /// the second places children, and a last step shifts them for non-top-left pivots. Despite the
    /// names, cols counts grid rows, rows counts grid columns, boundsRows is indexed by column and
    /// boundsCols by row. Example: 5 children and columns 2 give a 3 by 2 grid, and the fifth child
    /// lands at row 2, column 0.
    /// </summary>
    protected void RepositionVariableSizeII(List<Transform> children)
    {
        float x = 0f;
        float y = 0f;
        // With columns 0 every child goes in one row of children.Count cells.
        int cols = columns > 0 ? (children.Count / columns) + 1 : 1;
        int rows = columns > 0 ? columns : children.Count;

        Bounds[,] bounds = new Bounds[cols, rows];
        Bounds[] boundsRows = new Bounds[rows];
        Bounds[] boundsCols = new Bounds[cols];

        int maxX = 0;
        int maxY = 0;

        for (int i = 0, imax = children.Count; i < imax; ++i)
        {
            Transform t = children[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, !hideInactive);
            Vector3 scale = t.localScale;
            b.min = Vector3.Scale(b.min, scale);
            b.max = Vector3.Scale(b.max, scale);

            bounds[maxY, maxX] = b;
            boundsRows[maxX].Encapsulate(b);
            boundsCols[maxY].Encapsulate(b);

            if (++maxX >= columns && columns > 0)
            {
                maxX = 0;
                ++maxY;
            }
        }

        maxX = 0;
        maxY = 0;

        Vector2 pivotOffset = NGUIMath.GetPivotOffset(cellAlignment);

        for (int i = 0, imax = children.Count; i < imax; ++i)
        {
            Transform t = children[i];
            Bounds b = bounds[maxY, maxX];
            Bounds br = boundsRows[maxX];
            Bounds brr = boundsCols[maxY];

            Vector3 pos = t.localPosition;
            // The child's left edge is set at the running x, then shifted within its column's
            // width by cellAlignment and indented by padding.x.
            pos.x = x + b.extents.x - b.center.x;
            pos.x -= Mathf.Lerp(0f, (b.max.x - b.min.x) - (br.max.x - br.min.x), pivotOffset.x) - padding.x;

            // With columns 0, pos.y is left as it was, so a single row keeps each child's existing
            // vertical position.
            if (columns > 0)
            {
                // Rows stack downwards; each child is aligned in its row's height by cellAlignment.
                pos.y = -y - b.extents.y - b.center.y;
                pos.y += Mathf.Lerp((b.max.y - b.min.y) - (brr.max.y - brr.min.y), 0f, pivotOffset.y) - padding.y;
            }

            // x advances by the column's width plus padding on both sides; at the end of a row x
            // resets and y grows by the row's height plus padding.
            x += br.size.x + padding.x * 2f;
            t.localPosition = pos;

            if (++maxX >= columns && columns > 0)
            {
                maxX = 0;
                ++maxY;

                x = 0f;
                y += brr.size.y + padding.y * 2f;
            }

        }
        // Shifts children left by the pivot's share of the table width, so a centre pivot on a
        // 200-wide table moves them 100 left; for a child with a SpringPosition, its target is
        // moved instead of its position.
        if (pivot != UIWidget.Pivot.TopLeft)
        {
            pivotOffset = NGUIMath.GetPivotOffset(pivot);

            float fx, fy;

            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
            fx = Mathf.Lerp(0f, b.size.x, pivotOffset.x);
            fy = Mathf.Lerp(-b.size.y, 0f, pivotOffset.y);

            Transform myTrans = transform;

            for (int i = 0; i < myTrans.childCount; ++i)
            {
                Transform t = myTrans.GetChild(i);

                SpringPosition sp = t.GetComponent<SpringPosition>();
                if (sp != null) { sp.target.x -= fx; }
                else
                {
                    Vector3 pos = t.localPosition;
                    pos.x -= fx;
                    t.localPosition = pos;
                }
            }
        }
    }
}
