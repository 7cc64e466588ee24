/*
 * On Start binds the Light on the same GameObject if none is set, then deactivates the GameObject
 * whenever a light is bound.
 */
using UnityEngine;


public class DiscardSceneLightAgent : MonoBehaviour
{
    [SerializeField, HideInInspector]
    public Light BindLight;

    private void Start()
    {
        if (BindLight == null)
        {
            BindLight = GetComponent<Light>();
        }

        if (BindLight != null)
        {
            gameObject.SetActive(false);
        }
    }
}
