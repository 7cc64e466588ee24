/*
 * Returns from play to the login state by creating a host object that carries this component. Its
 * OnEnable starts a coroutine that tears down characters, windows, pools, sounds and unused assets
 * over several frames, then loads a scene and switches to LOGINSTATE. StopExitToMainTitle disables
 * the host, which stops the coroutine, and then destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

public class ExitGameToLogin : MonoBehaviour
{
    private static GameObject Host = null;

    public static void StartExitToMainTitle()
    {
        PreLoadingExecutor.ClearAll();

        Host = new GameObject();

        if (!Host.activeSelf)
        {
            Host.SetActive(true);
        }

        UnityLayerAndTags.ProcessLogicGameObjectSetting(Host, "ExitGame");

        // Adding the component to the active host runs OnEnable, which starts the exit coroutine.
        ExitGameToLogin _component = Host.AddComponent<ExitGameToLogin>();


        if (!_component.enabled)
        {
            _component.enabled = true;
        }
    }

    public static void StopExitToMainTitle()
    {
        if (Host != null)
        {
            if (Host.activeSelf)
            {
                Host.SetActive(false);
            }

            UnityEngine.Object.Destroy(Host);

            Host = null;
        }
    }

    void OnEnable()
    {
        StartCoroutine(ExitProcess());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator ExitProcess()
    {
        UseInputFlagManager.HideAllFlag();
        cCharacterManager.Instance.DestoryLocalPlayer();
        cWndManager.Instance.SwitchPrimaryState();
        cCharacterManager.Instance.ReleaseAllCharacter();

        // Yielding a plain number waits one frame whatever its value, so each yield moves the
        // remaining cleanup to the next frame.
        yield return 8;
        AssetCachePoolModule.CleanAllAssetPool();

        PoolManager.Instance.ClearAllPool();
        yield return 3;

        GameObjectPoolManager.Instance.ClearAllPool();
        NGUIGameObjectPoolManager.Instance.ClearAllPool();

        yield return 1;
        AsynGameObjectPoolManager.Instance.ClearAllPool();

        yield return 3;
        AudioClipManager.Instance.ReleaseEffectSound();
		SimpleObjectPoolManager.Instance.ClearAllPool();

        GC.Collect();

        yield return 1;
        Resources.UnloadUnusedAssets();

        yield return 1;
        ResourceMoudle.LoadLevel("Scene_0000_Dljm_01");

        yield return 1;
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGINSTATE);
    }
}
