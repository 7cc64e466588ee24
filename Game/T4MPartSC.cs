/*
 * Empty MonoBehaviour with no fields or behaviour of its own.
 */
using HutongGames;
using XLua;
using UnityEngine;

public class T4MPartSC:MonoBehaviour
{
} 
