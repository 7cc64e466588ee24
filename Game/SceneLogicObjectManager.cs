/*
 * Tracks through static flags whether a scripted camera action, such as a boss death, is playing,
 * and forwards start and stop requests to cMainCameraManager. Movie reports true if either the
 * camera flag or UIStartProcess is set. The single instance is created on first access, and Init
 * builds an inactive GameObject carrying SceneLogicObjectHelper under the dispatcher's main root.
 */
using System;
using UnityEngine;


public class SceneLogicObjectManager : iMemoryEventInterface
{
    private static bool isUIStartProcess = false;
    /// <summary>
    /// Setting Movie writes only isMovied, so assigning false still leaves Movie true while
    /// UIStartProcess is set.
    /// </summary>
    public static bool Movie
    {
        get { return isMovied || UIStartProcess; }
        set { isMovied = value;  }
    }
    public static bool UIStartProcess
    {
        get { return isUIStartProcess; }
        set { isUIStartProcess = value; }
    }

#region BOSS 死亡表演
    static private bool isBossDeadAction = false;
    static public bool BossDeadAction
    {
        get { return isBossDeadAction; }
    }
    private static bool isMovied = false;
    /// <summary>
    /// Both flags are set before the camera call, so BossDeadAction and Movie already read true
    /// while the action starts.
    /// </summary>
    public void PlayCameraBossDeadAction(UInt64 _tragetID)
    {
        isBossDeadAction = true;
        isMovied = true;
        cMainCameraManager.Instance.PlayCameraAction_BossDead(_tragetID);
    }

    /// <summary>
    /// Has the shape of a timer callback; the time and event arguments are ignored.
    /// </summary>
    public void BossDeadActionEndHandler(float time, TimerEventObject _event)
    {
        StopCameraBossDeadAction();
    }

    public void StopCameraBossDeadAction()
    {
        cMainCameraManager.Instance.StopCameraAction_BossDead();
        // Puts the time scale back to 1 before clearing the flags, so ending the boss death action
        // does not leave the game running slowed or sped up.
        if (Time.timeScale != 1.0f)
        {
            Time.timeScale = 1.0f;
        }
        isMovied = false;
        isBossDeadAction = false;
    }
#endregion
    //---------------------------------------------------------------------
    public void PlayCameraAction(UInt64 _tragetID)
    {
        isMovied = true;
        cMainCameraManager.Instance.PlayCameraAction(_tragetID);
    }

    /// <summary>
    /// Clears only isMovied; isBossDeadAction keeps its value.
    /// </summary>
    public void StopCameraAction()
    {
        isMovied = false;
        cMainCameraManager.Instance.StopCameraAction();
    }

    public void ActivedDoorObject(uint doorID)
    {
    }

    public void DeactivedDoorObject(uint doorID)
    {
    }

    

    public void ReleaseAllLogicObject()
    {
    }
    //---------------------------------------------------------------------
    public void InitSceneLogicObject()
    {

    }
    //---------对场景逻辑对象进行识别名称设置管理
    public void HashLogicObject(string _sceneName)
    {
    }

    #region Singleton
    private static SceneLogicObjectManager _mInstance;
    public static SceneLogicObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SceneLogicObjectManager();
            }
            return _mInstance;
        }
    }

    private static GameObject SceneLogicManagerObjectRef = null;
    private static SceneLogicObjectHelper SceneLogicManagerHelperRef = null;

    /// <summary>
    /// Needs cGameChiefDispatcher.Instance.MainRoot to exist; each call makes a new GameObject and
    /// overwrites both static references.
    /// </summary>
    public void Init()
    {
        SceneLogicManagerObjectRef = new GameObject();
        SceneLogicManagerHelperRef = SceneLogicManagerObjectRef.AddComponent<SceneLogicObjectHelper>();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(SceneLogicManagerObjectRef, typeof(SceneLogicObjectManager).Name);
        SceneLogicManagerObjectRef.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        SceneLogicManagerObjectRef.SetActive(false);
    }
    #endregion
}
