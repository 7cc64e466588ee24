/*
 * Empty component; SceneLogicObjectManager.Init adds it to its own GameObject.
 */
using UnityEngine;

public class SceneLogicObjectHelper : MonoBehaviour {
}
