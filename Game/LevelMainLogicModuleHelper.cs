/*
 * Empty Unity component that adds no behaviour of its own.
 */
using UnityEngine;

#region Rule LevelLogicModule Class

public class LevelMainLogicModuleHelper : MonoBehaviour {

}

#endregion
