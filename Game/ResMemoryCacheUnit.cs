/*
 * Tracks one cached resource by type and name: when it was last used, whether it is marked as
 * cached, and whether it holds a lock on the matching GameObjectPoolManager pool. MarkUsed stamps
 * the real-time clock, and UnuseTimeLenght and CompareByNewest turn that stamp into an idle
 * duration for ordering.
 */
using UnityEngine;


public class ResMemoryCacheUnit
{
	private bool AssetMarkCache = false;
	private bool AssetPoolLocked = false;

	public ResType AssetType = ResType.T_UnkownType;
	public string AssetName = string.Empty;
	
	// 资源最后使用时间
	private float AssetLastUseTime = float.MinValue;
			
	public ResMemoryCacheUnit()
	{
	}
		
	public void MarkUsed()
	{
		AssetLastUseTime = TimeMark;
	}
	
	/// <summary>
	/// Until MarkUsed runs, the stored time is float.MinValue, so the idle length is about 3.4e38
	/// seconds and the unit sorts as least recently used.
	/// </summary>
	public float UnuseTimeLenght
	{
		get 
		{
			return TimeMark - AssetLastUseTime;
		}
	}
	
	public bool IsMarkCache
	{
		get 
		{
			return AssetMarkCache;
		}
	}
	
	public bool IsLocked
	{
		get 
		{
			return AssetPoolLocked;
		}
	}
	
	public void MarkCache()
	{
		if( AssetMarkCache )
		{
			return;
		}
		
		AssetMarkCache = true;
	}
	
	public void MarkUncache()
	{
		if( AssetMarkCache == false )
		{
			return;
		}	
		
		AssetMarkCache = false;
	}
	
	public void Lock()
	{
		if( AssetPoolLocked )
		{
			return;
		}
		
		if( AssetType == ResType.T_UnkownType )
		{
			return;
		}
		
		if( AssetMarkCache == false )
		{
			return;
		}
		
		if( string.IsNullOrEmpty( AssetName ) )
		{
			return;
		}
		

		// A pool that is already locked is left alone and AssetPoolLocked stays false, so this
		// unit only releases locks it set itself.
		if( GameObjectPoolManager.Instance.VerifyPool( AssetName, AssetType ) )
		{
			if( GameObjectPoolManager.Instance.PoolIsLocked( AssetName, AssetType ) )
			{
				return;
			}
			
			GameObjectPoolManager.Instance.LockPool( AssetName, AssetType );

			AssetPoolLocked = true;
		}
	}
	
	public void Unlock()
	{
		if( AssetPoolLocked == false )
		{
			return;
		}
		
		if( AssetType == ResType.T_UnkownType )
		{
			return;
		}
		
		if( string.IsNullOrEmpty( AssetName ) )
		{
			return;
		}
		
		if( GameObjectPoolManager.Instance.VerifyPool( AssetName, AssetType ) )
		{
			GameObjectPoolManager.Instance.UnlockPool( AssetName, AssetType );
		}
		
		// The flag is cleared even when the pool no longer exists.
		AssetPoolLocked = false;
	}

	public static float TimeMark
	{
		get
		{
			return UnityEngine.Time.realtimeSinceStartup;
		}
	}
	
	
	public static int CompareByNewest( ResMemoryCacheUnit _x, ResMemoryCacheUnit _y )
	{
		// Sorts ascending by idle time: a unit used 2 seconds ago comes before one used 10 seconds
		// ago, so the newest come first.
		return _x.UnuseTimeLenght.CompareTo( _y.UnuseTimeLenght );
	}
}
