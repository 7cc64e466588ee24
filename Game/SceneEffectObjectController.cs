/*
 * Registers its GameObject by name with LevelObjectManager on wake, hides it if active, and
 * removes that name when destroyed.
 */
using UnityEngine;

public class SceneEffectObjectController : MonoBehaviour
{
    private void Awake()
    {
        LevelObjectManager.RegisterSceneEffectObject(gameObject.name, this);

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        LevelObjectManager.UnregisterSceneEffectObject(gameObject.name);
    }
}
