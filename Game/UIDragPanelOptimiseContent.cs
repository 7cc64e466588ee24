/*
 * Lets each item in a drag panel pass its press and drag input to the owning UIDragPanelOptimise.
 * In LateUpdate it bends the item onto a circular arc and tests whether the item lies inside the
 * panel's soft clip rect. Both steps use the item's position in the panel's local space and the
 * circle and clip settings held by that panel.
 */
using UnityEngine;
using System;


public class UIDragPanelOptimiseContent : MonoBehaviour
{
	

	public UIDragPanelOptimise uiDragPanelOptimise;		// 拖拽面板

	[HideInInspector]
	public bool overlapping = false;					// 是否跟裁剪区域有相交
	public Rect detectRect = new Rect();				// 检测区域

	private Vector3 mLastPos;							// 上次坐标

	void OnPress (bool pressed )
	{
		if (enabled && NGUITools.GetActive(gameObject) && uiDragPanelOptimise != null )
		{
			uiDragPanelOptimise.OnPress( pressed );
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && uiDragPanelOptimise != null )
		{
			uiDragPanelOptimise.OnDrag( delta );
		}
	}
	/// <summary>
	/// 环绕处理
	/// </summary>
	void LateUpdate()
	{
		if( uiDragPanelOptimise == null ) return ;

		var localPos = uiDragPanelOptimise.transform.InverseTransformPoint( transform.position );

		// 环绕
		if( uiDragPanelOptimise.mCircleMove && uiDragPanelOptimise.Dir == UIDragPanelOptimise.Arrangement.Vertical )
		{
			// Recomputes only when the item has moved along the drag axis; mLastPos is updated
			// before the range check, so an item outside the circle is skipped until it moves
			// again.
			if (mLastPos.y != localPos.y)
			{
				mLastPos.y = localPos.y;
				if( localPos.y < (uiDragPanelOptimise.CircleCentrePos.y - uiDragPanelOptimise.CircleRadius) ||
				   localPos.y > (uiDragPanelOptimise.CircleCentrePos.y + uiDragPanelOptimise.CircleRadius) )
				{
					// Outside the circle's vertical span there is no point on the arc; returning
					// here also skips the overlap test for this frame.
					return;
				}
				// x is the arc's half-width at this height minus the template's horizontal offset
				// from the centre. Example: radius 100, centre y 0, item y 60 and template 30
				// right of centre give sqrt(10000 - 3600) = 80, so x = 50.
				float x = Mathf.Abs((uiDragPanelOptimise.GcTempleteLocalPos.x >= uiDragPanelOptimise.CircleCentrePos.x ? 1 : -1) * Mathf.Sqrt(Mathf.Pow(
											uiDragPanelOptimise.CircleRadius,2) - Mathf.Pow((localPos.y - uiDragPanelOptimise.CircleCentrePos.y), 2))) - 
								  Mathf.Abs((uiDragPanelOptimise.GcTempleteLocalPos.x - uiDragPanelOptimise.CircleCentrePos.x));
				transform.localPosition = new Vector3(x, transform.localPosition.y , 0);
			}
		}
		else if( uiDragPanelOptimise.mCircleMove )
		{

			if( mLastPos.x != localPos.x )
			{
				mLastPos.x = localPos.x;
				if( localPos.x < (uiDragPanelOptimise.CircleCentrePos.x - uiDragPanelOptimise.CircleRadius) ||
				   localPos.x > (uiDragPanelOptimise.CircleCentrePos.x + uiDragPanelOptimise.CircleRadius) )
				{
					return;
				}
				// Same arc calculation with the axes swapped, for horizontal movement.
				float y = Mathf.Abs( ( uiDragPanelOptimise.GcTempleteLocalPos.y >= uiDragPanelOptimise.CircleCentrePos.y ? 1 : -1 )*Mathf.Sqrt(Mathf.Pow(
					uiDragPanelOptimise.CircleRadius,2) - Mathf.Pow(( localPos.x - uiDragPanelOptimise.CircleCentrePos.x ), 2)) ) -
					          Mathf.Abs( uiDragPanelOptimise.GcTempleteLocalPos.y - uiDragPanelOptimise.CircleCentrePos.y );
				transform.localPosition = new Vector3(transform.localPosition.x, y ,0);
			}
		}

		// 检测是否重叠
		if (uiDragPanelOptimise.mRectDetect)
		{
			var clipRect = uiDragPanelOptimise.SoftClipRect;

			if( !clipRect.Equals(default(Rect)) )
			{
				if( !detectRect.Equals(default(Rect)) )
				{
					// detectRect is an offset box relative to the item's panel-space position; the
					// callback runs on every frame the test runs, whether or not the result
					// changed.
					overlapping = _TotalOverLaps( uiDragPanelOptimise.SoftClipRect ,new Rect( localPos.x+detectRect.x, localPos.y+detectRect.y , detectRect.width,detectRect.height));
					if( uiDragPanelOptimise.onRectDetect != null )
					{
						uiDragPanelOptimise.onRectDetect( this );
					}
				}
			}
		}



	}

	/// <summary>
	/// 判断两个box是否重叠(按照NGUITools.OverlapRect实现的)
	/// L完全包含R
	/// </summary>
	private bool _TotalOverLaps(Rect l, Rect r)
	{
		// All four comparisons are strict, so a box that touches an edge of l counts as not
		// contained.
		if ((l.xMin < r.xMin) &&
		    (l.xMax > r.xMax) &&
		    (l.yMin > r.yMin) && 
		    (l.yMin - l.height < r.yMin - r.height))
		{
			return true;
		}
		return false;
	}

}
