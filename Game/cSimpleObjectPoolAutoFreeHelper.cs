/*
 * Belongs to a single pool. An endless coroutine calls AutoFree on that pool every
 * iSimpleObjectPoolInterface.mAutoFreePoolTimeLenght seconds until the helper object is disabled.
 */
using UnityEngine;
using System.Collections;

public class cSimpleObjectPoolAutoFreeHelper : MonoBehaviour {
	
	[HideInInspector]
	public iSimpleObjectPoolInterface mObjectPoolRef;
	
	//--------------------------------------------------------------------------------
	public void StartAutoFree() {

        StartCoroutine( AutoFreePool() );

	}
	
	//--------------------------------------------------------------------------------
	void OnDisable () {
		// ShutdownPool deactivates this object before destroying it, so the loop stops at once
		// instead of waiting for the destroy to finish.
		StopAllCoroutines ();
	}

	//--------------------------------------------------------------------------------
	private IEnumerator AutoFreePool() {
		while ( true ) {

			yield return new WaitForSeconds( iSimpleObjectPoolInterface.mAutoFreePoolTimeLenght );
			mObjectPoolRef.AutoFree();

		}
	}

}//Class_end
