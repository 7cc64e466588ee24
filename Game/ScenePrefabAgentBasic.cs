/*
 * Adjusts serialized scene renderers and lights when the component wakes, and lets Optimize drop a
 * high-end subtree on low render quality.
 */
using UnityEngine;

public class ScenePrefabAgentBasic : ResOptimizeInterface 
{
	[SerializeField]
	public MeshRenderer[] mMeshRenderers;
	
	[SerializeField]
	public Light[] mActivedLights;
	
	[SerializeField]
	public GameObject mHighEndRoot;
	
	public override void Optimize ()
	{
		if( RenderQualityManager.IsLowLevel() && mHighEndRoot != null )
		{
			// The field is nulled after destruction so a second Optimize call does nothing.
			GameObject.Destroy( mHighEndRoot );
			mHighEndRoot = null;
		}
	}
	
	void Awake()
	{
		// Shadow casting is turned off for every listed renderer; receiving shadows stays on only
		// at high quality, and null entries are skipped.
		if( mMeshRenderers != null && mMeshRenderers.Length > 0 )
		{
			for( int i = 0; i < mMeshRenderers.Length; i++ )
			{
				if( mMeshRenderers[ i ] == null )
				{
					continue;
				}
				
				mMeshRenderers[ i ].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				if( RenderQualityManager.IsHighLevel() ) 
				{
					mMeshRenderers[ i ].receiveShadows = true;
				}
				else
				{
					mMeshRenderers[ i ].receiveShadows = false;
				}
			}
		}
		
		// Listed lights are switched off by deactivating their GameObjects, not just the Light
		// component.
		if( mActivedLights != null && mActivedLights.Length > 0 )
		{
			for( int i = 0; i < mActivedLights.Length; i++ )
			{
				if( mActivedLights[ i ] == null )
				{
					continue;
				}
				
				if( mActivedLights[ i ].gameObject.activeSelf )
				{
					mActivedLights[ i ].gameObject.SetActive( false );
				}
			}
		}
	}

}
