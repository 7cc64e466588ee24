/*
 * Hides and restores the background view through static calls. Hide marks the state hidden and
 * starts a coroutine on a helper object created on first use; one frame apart, that coroutine
 * turns off the main camera, hides scene render objects and hides character UI. Show stops that
 * coroutine and restores the same three in reverse order.
 */
using UnityEngine;
using System.Collections;

public class BackgroundRenderManager : iMemoryEventInterface
{
    private static BackgroundRenderManagerHelper _helper = null;
    private static bool isHidenState = false;
    public static bool HidenState 
    {
        get 
        { 
            return isHidenState; 
        }

        set
        {
            // Writing the flag starts or stops nothing, so it only changes whether later Hide or
            // Show calls pass their guards.
            isHidenState = value;
        }
    }

    public static void Hide()
    {
        if (isHidenState)
        {
            return;
        }

        isHidenState = true;
        Helper.StopHideProcess();
        Helper.StartHideProcess();
    }

    public static void Show()
    {
        if (!isHidenState)
        {
            return;
        }

        // Stopping first prevents a hide still in progress from hiding objects again after they
        // are restored.
        Helper.StopHideProcess();
        SceneRenderObjectManager.Show();
        cCharacterManager.UIShow();
        cMainCameraManager.Instance.ActiveMainCamera();
        isHidenState = false;
    }

    private static BackgroundRenderManagerHelper Helper
    {
        get
        {
            if (_helper == null)
            {
                GameObject holder = new GameObject();
                _helper = holder.AddComponent<BackgroundRenderManagerHelper>();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(holder, typeof(BackgroundRenderManager).Name);
                holder.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
            }

            return _helper;
        }
    }
}

public class BackgroundRenderManagerHelper : MonoBehaviour
{
    public void StartHideProcess()
    {
        StartCoroutine(HidenProcess());
    }

    public void StopHideProcess()
    {
        StopAllCoroutines();
    }

    IEnumerator HidenProcess()
    {
        yield return 1;
        cMainCameraManager.Instance.DeactiveMainCamera();
        yield return 1;
        SceneRenderObjectManager.Hide();
        yield return 1;
        cCharacterManager.UIHide();
    }
}
