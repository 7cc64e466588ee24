/*
 * Base component with a virtual Optimize hook that forwards Unity's OnDestroy to the overridable
 * Destory method.
 */
using UnityEngine;

public class ResOptimizeInterface : MonoBehaviour
{
	public virtual void Optimize()
	{}
	
	void OnDestroy()
	{
		Destory();
	}
	
	protected virtual void Destory()
	{
		
	}
	
}
