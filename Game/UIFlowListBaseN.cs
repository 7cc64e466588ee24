/*
 * Get finds or adds UIFlowListBaseN specifically and returns it as UIFlowListBase; the sequencing
 * is inherited unchanged.
 */
using UnityEngine;

public class UIFlowListBaseN : UIFlowListBase
{
	
	public static new UIFlowListBase Get(GameObject go)
	{
		UIFlowListBaseN item = go.transform.GetComponent<UIFlowListBaseN>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowListBaseN>();						
		}		
		return item;
	}
}
