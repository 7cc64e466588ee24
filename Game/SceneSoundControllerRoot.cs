/*
 * Removes only this component in Start; its GameObject and children stay.
 */
using UnityEngine;

public class SceneSoundControllerRoot : MonoBehaviour {

	void Start () {
		GameObject.Destroy (this);
	}
}
