/*
 * Runs an endless coroutine that calls AutoShutdownAndDestoryPool on the PoolManager that Init
 * assigned, every mAutoCheckPoolTimeLenght seconds.
 */
using UnityEngine;
using System.Collections;

public class cAutoPoolFreeHelper : MonoBehaviour {
	
	[HideInInspector]
	public PoolManager mPoolManagerRef;

	//--------------------------------------------------------------------------------
	public void StartAutoFree() {

        StartCoroutine( AutoFreePool() );

	}
	
	//--------------------------------------------------------------------------------
	private IEnumerator AutoFreePool() {
		while ( true ) {

			// WaitForSeconds counts scaled time, so Time.timeScale changes the real interval.
			yield return new WaitForSeconds( PoolManager.mAutoCheckPoolTimeLenght );
			mPoolManagerRef.AutoShutdownAndDestoryPool();

        }
	}

}//Class_end
