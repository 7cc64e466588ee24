/*
 * Reports the scaled distance between two numeric values instead of the raw progress.
 */
using UnityEngine;

public class UIScaleItemWithParam : UIScaleItemWithParamBase {

	
	public static new UIScaleItemWithParamBase Get(GameObject go)
	{
		UIScaleItemWithParamBase item = go.transform.GetComponent<UIScaleItemWithParam>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleItemWithParam>();	
		}
		
		return item;
	}
	
	protected override void _ScaleParamIn (float value)
	{
		// Each value is parsed from its ToString text, so it must print as a number; start 10, end
		// 30 and progress 0.5 pass 10, which is the offset from the start.
		float startValue = float.Parse(_startValue.ToString());
		float endValue = float.Parse(_endValue.ToString());
		
		float ingValue = (endValue - startValue) * value;
		
		if(OnParamScaleIng != null)
		{
			OnParamScaleIng(gameObject, ingValue);
		}
	}
}
