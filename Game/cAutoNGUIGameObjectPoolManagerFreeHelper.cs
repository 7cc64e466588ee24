using UnityEngine;
using System.Collections;

/// <summary>
/// cAutoNGUIGameObjectPoolManagerFreeHelper.
/// </summary>
public class cAutoNGUIGameObjectPoolManagerFreeHelper : MonoBehaviour {	
	/// <summary>
	/// The m game object pool manager reference.
	/// </summary>
	public NGUIGameObjectPoolManager mGameObjectPoolManagerRef;
		
	/// <summary>
	/// Starts the auto free.
	/// </summary>
	public void StartAutoFree() {
		// Both coroutines run until this component or its GameObject is destroyed or disabled.
		StartCoroutine(AutoShutdownPool());
		StartCoroutine(AutoDestoryPool());
	}
	
	/// <summary>
	/// Autoes the shutdown pool.
	/// </summary>
	/// <returns>
	/// The shutdown pool.
	/// </returns>
	IEnumerator AutoShutdownPool() {
		while (true) {
			// The wait comes first, so the first check happens one full interval after start.
			yield return new WaitForSeconds(NGUIGameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
			mGameObjectPoolManagerRef.AutoShutdownPool();
		}
	}
	
	/// <summary>
	/// Autoes the destory pool.
	/// </summary>
	/// <returns>
	/// The destory pool.
	/// </returns>
	IEnumerator AutoDestoryPool() {
		while (true) {
			// Trims the reuse stack once every mAutoDestoryPoolTimeLenght seconds, again after the
			// first wait.
			yield return new WaitForSeconds(NGUIGameObjectPoolManager.mAutoDestoryPoolTimeLenght);
			mGameObjectPoolManagerRef.AutoDestoryPool();
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {
		// process object in discard list -> clean the discard list...
		mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();
		
		// destory game object
		if (Time.frameCount % NGUIGameObjectPoolManager.mAutoDestoryGameObjectTimeTicker == 0) {
			// With a ticker of 20 this runs on frames 20, 40, 60 and so on.
			NGUIGameObjectPoolManager.KillAllDestoryGameObject();
		}
	}
} // end of cAutoNGUIGameObjectPoolManagerFreeHelper
