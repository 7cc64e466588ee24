/*
 * Builds a scene at runtime from named prefab parts: Awake loads the invisible root-node part
 * synchronously and lists which affix parts exist locally, and Start registers this object with
 * SceneRenderObjectManager. StartLoadDynamicPrefab then loads the listed parts one at a time, each
 * completion callback parenting the instance under this object and requesting the next.
 * DynamicPrefabAsynLoadUniqueID holds the in-flight request, or the error ID when none is pending,
 * and TerminateDynamicSceneLoad cancels it and empties the queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneRootAgent : ScenePrefabAgentBasic 
{
	public Camera SceneMainCamera;
	
	[SerializeField] [HideInInspector]
	public bool EnableDyanmicSceneLoadAction = false;
	
	private uint DynamicPrefabAsynLoadUniqueID = ResourceMoudle.ErrorAsynLoadUniqueID ;
	private List< string > DynamicPrefabAsynLoadArray = new List< string >();

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it points at the live scene root only between
	/// those calls.
	/// </summary>
	public static SceneRootAgent SceneRoot = null;
	
	void Awake()
	{
		LoadSceneRootPrefab();
	}
	
	void Start()
	{
		Optimize();
		SceneRenderObjectManager.RegisterRoot( this.gameObject );
		SceneRoot = this;
		// PlayMaker的GUI内部自带一个GUILayer类的相机脚本，其canvas画布尺寸不同导致黑框问题。这里先关闭这个统一解决
		if( PlayMakerGUI.Instance != null )
		{
			PlayMakerGUI.Instance.enabled = false;
		}
	}
	
	void OnDestroy()
	{
		SceneRoot = null;
		// Cancelling here stops the callback chain from requesting further parts for a destroyed
		// root.
		TerminateDynamicSceneLoad();
		SceneRenderObjectManager.UnregisterRoot( this.gameObject );
	}
	
	public void TerminateDynamicSceneLoad()
	{
		if( DynamicPrefabAsynLoadUniqueID != ResourceMoudle.ErrorAsynLoadUniqueID )
		{
			ResourceMoudle.CancleAsynLoad( DynamicPrefabAsynLoadUniqueID );
			DynamicPrefabAsynLoadUniqueID = ResourceMoudle.ErrorAsynLoadUniqueID;
		}
		
		DynamicPrefabAsynLoadArray.Clear();
		
	}
	
	public void Hide()
	{
		if( this.gameObject.activeSelf )
		{
			this.gameObject.SetActive( false );
		}
	}
	
	public void Show()
	{
		if( this.gameObject.activeSelf == false )
		{
			this.gameObject.SetActive( true );
		}
	}
	
	

	public bool HasAsynLoadDynamicPrefab
	{
		get 
		{
			return DynamicPrefabAsynLoadArray.Count > 0;
		}
	}
	
	public void StartLoadDynamicPrefab()
	{
		if( EnableDyanmicSceneLoadAction == false )
		{
			return;
		}
		DynamicPrefabAsynLoadUniqueID = ResourceMoudle.ErrorAsynLoadUniqueID;
		BuildDynamicPrefabAsynLoadArray();
		
		if( HasAsynLoadDynamicPrefab == false )
		{
			return;
		}
		
		PublishDynamicPrefabAsynLoad();
	}
	
	private void BuildDynamicPrefabAsynLoadArray()
	{
		DynamicPrefabAsynLoadArray.Clear();
		
		if( EnableDyanmicSceneLoadAction == false )
		{
			return;
		}
		
		string scenePrefabBaseName = this.gameObject.name;
		if( string.IsNullOrEmpty( scenePrefabBaseName ) )
		{
			return;	
		}
		
		// Low quality checks only the first 20 affix keywords, otherwise 40, so
		// SceneAffixPrefabKeyWord must hold at least that many entries; for a root named Town each
		// candidate is Town plus keyword i, kept only if a local T_DynamicScenePrefab resource of
		// that name exists.
		int affixCnt = RenderQualityManager.IsLowLevel() ? 20 : 40;
		for( int i = 0; i < affixCnt ; ++ i )
		{
			string subPrefabName = scenePrefabBaseName + ResourceDefine.SceneAffixPrefabKeyWord[ i ];
			if( LocalValidResourceDescSerialization.VerifyLocalRes( subPrefabName, ResType.T_DynamicScenePrefab ) )
			{
				DynamicPrefabAsynLoadArray.Add( subPrefabName );
			}
		}
	}
	
	private void PublishDynamicPrefabAsynLoad()
	{
		if( HasAsynLoadDynamicPrefab == false )
		{
			return;
		}
		
		// Taking the queue head makes parts load in affix order.
		string targetPrefabName = DynamicPrefabAsynLoadArray[ 0 ];
		DynamicPrefabAsynLoadArray.RemoveAt( 0 );
		
        // 这里最好使用闭环管理 防止快速加载时候其他几块小场景没办法加载的情况
		DynamicPrefabAsynLoadUniqueID = ResourceMoudle.AsynLoadGameObject( targetPrefabName, ResType.T_DynamicScenePrefab, DynamicPrefabReadyEvent );
	}
	
	public void DynamicPrefabReadyEvent( GameObject _instance, Object _asset, ResType _type, string _assetName, uint _asynID  )
	{
		// The finished request is no longer pending, so the ID goes back to the error value before
		// the next part is requested.
		DynamicPrefabAsynLoadUniqueID = ResourceMoudle.ErrorAsynLoadUniqueID;
		
		_asset = null;
		if( _instance != null )
		{
			_instance.transform.parent = this.gameObject.transform;
			if( _instance.activeSelf == false )
			{
				_instance.SetActive( true );
			}
		}
		_instance = null;
		
		// Chaining from the callback keeps a single asynchronous load active at a time until the
		// queue is empty.
		if( HasAsynLoadDynamicPrefab )
		{
			PublishDynamicPrefabAsynLoad();
		}
	}
	
	private void LoadSceneRootPrefab()
	{
		string scenePrefabBaseName = this.gameObject.name;
		if( string.IsNullOrEmpty( scenePrefabBaseName ) )
		{
			return;	
		}
		
		// RootNode为不可见物体
		string rootNodePrefabName = scenePrefabBaseName + "_RootNode" ;
		if( LocalValidResourceDescSerialization.VerifyLocalRes( rootNodePrefabName, ResType.T_DynamicScenePrefab ) )
		{
			// Loaded synchronously, so the root node is parented before any dynamic part arrives.
			GameObject _instance = ResourceMoudle.LoadGameObject( rootNodePrefabName, ResType.T_DynamicScenePrefab );
			_instance.transform.parent = this.gameObject.transform;
			if( _instance.activeSelf == false )
			{
				_instance.SetActive( true );
			}
		}
		
		//下面两个小场景可能为不可见物体 需要延时添加
		
		if( EnableDyanmicSceneLoadAction == false )
		{
			return;
		}
		
		// StartLoadDynamicPrefab rebuilds this list again before any part is requested.
		DynamicPrefabAsynLoadArray.Clear();

		int affixCnt = RenderQualityManager.IsLowLevel() ? 20 : 40;
		for( int i = 0; i < affixCnt ; ++ i )
		{
			string subPrefabName = scenePrefabBaseName + ResourceDefine.SceneAffixPrefabKeyWord[ i ];
			if( LocalValidResourceDescSerialization.VerifyLocalRes( subPrefabName, ResType.T_DynamicScenePrefab ) )
			{
				DynamicPrefabAsynLoadArray.Add( subPrefabName );
			}
		}
	}
}
