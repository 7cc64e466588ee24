/*
 * Abstract MonoBehaviour base for the prefab-backed config data holder components.
 */
using UnityEngine;

public abstract class ConfigDataInterface : MonoBehaviour
{
}
