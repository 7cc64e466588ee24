/*
 * Runs the inherited Optimize at Start, so the high-end child is destroyed on low render quality.
 */
using UnityEngine;

public class SceneDynamicPrefabAgent : ScenePrefabAgentBasic 
{
	void Start()
	{
		Optimize();
	}
}
