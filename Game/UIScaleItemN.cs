/*
 * Keeps UIScaleItem's tween and end handling but leaves localScale untouched, so each step only
 * reports progress through OnScaleIng.
 */
using UnityEngine;

public class UIScaleItemN : UIScaleItem 
{
	public static new UIScaleItem Get(GameObject go)
	{
		UIScaleItem item = go.transform.GetComponent<UIScaleItemN>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleItemN>();						
		}
		return item;
	}
	
	protected override void _ScaleIng (float value)
	{
		if(OnScaleIng != null)
		{
			OnScaleIng(value);
		}
	}
	
	public override void EndScale ()
	{
		base.EndScale ();
	}
}
