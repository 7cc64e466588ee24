using UnityEngine;

/// <summary>
/// GameObjectTailing.
/// </summary>
public class GameObjectTailing : MonoBehaviour {
	/// <summary>
	/// The GameObject this component sits on; Get() sets it, so create the component through Get()
	/// rather than AddComponent alone.
	/// </summary>
	private GameObject effectController;
	
	/// <summary>
	/// The time node.
	/// </summary>
	private ViTimeNode1 timeNode = new ViTimeNode1();
		
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
	}
	
	/// <summary>
	/// Get the GameObjectTailing Component <seealso cref="GameObjectTailing"/>
	/// </summary>
	/// <returns>
	/// The GameObjectTailing component <seealso cref="GameObjectTailing"/> .
	/// </returns>
	/// <param name='go'>
	/// If set to <c>true</c> go.
	/// </param>
	public static GameObjectTailing Get(GameObject go) {
		// Reuses an existing component instead of adding a second one, and always refreshes
		// effectController.
		GameObjectTailing component = go.GetComponent<GameObjectTailing>();
		if (null == component)
			component = go.AddComponent<GameObjectTailing>();
		
		component.effectController = go;
		return component;
	}
	
	/// <summary>
	/// Starts the tailing.
	/// </summary>
	/// <param name='_iCharacter'>
	/// If set to <c>true</c> i character.
	/// </param>
	public void StartTailing(GameObject _iCharacter) {
		// Parents the effect to the character and resets its local scale and position so it sits
		// at the character's origin; requires a prior Get() and a non-null character.
		effectController.transform.parent = _iCharacter.transform;
		effectController.transform.localScale = Vector3.one;
		effectController.transform.localPosition = Vector3.zero;
		effectController.SetActive(true);
	}
	
	/// <summary>
	/// Private internal start function...
	/// </summary>
	void _Start() {
		// Schedules _OnFollow on a 0.1 second timer through timeNode.
		ViTimerInstance.SetTime(timeNode,0.1f,_OnFollow);
	}
	
	/// <summary>
	/// Called when on follow.
	/// </summary>
	/// <param name='node'>
	/// If set to <c>true</c> node.
	/// </param>
	void _OnFollow(ViTimeNodeInterface node) {
	}
}
