/*
 * Empty MonoBehaviour; it defines no fields, methods or behaviour.
 */
using HutongGames;
using XLua;
using UnityEngine;

public class T4MPlantObjSC:MonoBehaviour {
}
