/*
 * Destroys its own GameObject after a random 0.5–2 second delay on each enable, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraControlParameterRoot : MonoBehaviour
{
    void OnEnable()
    {
        float delay = Random.Range(0.5f, 2.0f);

        GameObject.Destroy(this.gameObject, delay);
    }
}
