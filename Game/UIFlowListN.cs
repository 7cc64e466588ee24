using UnityEngine;

/// <summary>
/// Same chained list, but each next object starts when the current one passes halfway.
/// </summary>
public class UIFlowListN : UIFlowListBase 
{
	public static new UIFlowListBase Get(GameObject go)
	{
		UIFlowListBase item = go.transform.GetComponent<UIFlowListN>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowListN>();						
		}		
		return item;
	}
	
	/// <summary>
	/// Gets the index of the flow by.
	/// </summary>
	/// <returns>The flow by index.</returns>
	protected override UIFlowIndexItem _GetFlowItem(GameObject go)
	{
		// Hands out the midpoint-firing item, which drives the early start of the next object.
		return UIFlowIndexItemN.Get(go);
	}
}
