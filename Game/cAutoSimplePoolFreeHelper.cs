/*
 * Runs an endless coroutine that calls AutoShutdownAndDestoryPool on the SimpleObjectPoolManager
 * that Init assigned.
 */
using UnityEngine;
using System.Collections;

public class cAutoSimplePoolFreeHelper : MonoBehaviour {
	
	[HideInInspector]
	public SimpleObjectPoolManager mPoolManagerRef;
	
	//--------------------------------------------------------------------------------
	public void StartAutoFree() {

        StartCoroutine( AutoFreePool() );

	}
	
	//--------------------------------------------------------------------------------
	private IEnumerator AutoFreePool() {
		while ( true ) {

			// The interval comes from PoolManager.mAutoCheckPoolTimeLenght, not from the field of
			// the same name on SimpleObjectPoolManager.
			yield return new WaitForSeconds( PoolManager.mAutoCheckPoolTimeLenght );
			mPoolManagerRef.AutoShutdownAndDestoryPool();

		}
	}

}//Class_end
