/*
 * Holds one scene root GameObject in a static field and forwards Hide, Show and dynamic prefab
 * loading to the SceneRootAgent on it, doing nothing when no root or agent exists. SceneActive
 * reads or sets the root's own active flag and reports false without a root.
 */
using UnityEngine;

public class SceneRenderObjectManager : iMemoryEventInterface 
{
	private static GameObject SceneRoot = null;
	
	public static void RegisterRoot( GameObject _root )
	{
		if( _root == null )
		{
			return;
		}
		
		SceneRoot = _root;
	}
	
	/// <summary>
	/// Clears the registered root whatever non-null object is passed.
	/// </summary>
	public static void UnregisterRoot( GameObject _root )
	{
		if( _root == null )
		{
			return;
		}
		
		SceneRoot = null;
	}
	
	public static void Hide()
	{
		if( SceneRoot != null )
		{
			SceneRootAgent mSceneRoot = SceneRoot.GetComponent< SceneRootAgent >();
			if( mSceneRoot != null )
			{
				mSceneRoot.Hide();
			}
		}
	}
	
	public static void Show()
	{
		if( SceneRoot != null )
		{
			SceneRootAgent mSceneRoot = SceneRoot.GetComponent< SceneRootAgent >();
			if( mSceneRoot != null )
			{
				mSceneRoot.Show();
			}
		}
	}
	
	public static void StartLoadDynamicPrefab()
	{
		if( SceneRoot != null )
		{
			SceneRootAgent mSceneRoot = SceneRoot.GetComponent< SceneRootAgent >();
			if( mSceneRoot != null )
			{
				mSceneRoot.StartLoadDynamicPrefab();
			}
		}
	}
	
	public static void DestorySceneRoot()
	{
		
	}

	public static bool SceneActive
	{
		get 
		{
			if( SceneRoot != null )
			{
				return SceneRoot.activeSelf;
			}
			return false;
		}
		set 
		{
			// SetActive is called only when the state actually changes.
			if( SceneRoot != null && SceneRoot.activeSelf != value )
			{
				SceneRoot.SetActive( value );
			}
		}
	}
}
