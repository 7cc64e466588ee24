/*
 * Runs the game's long multi-step flows as coroutines for a static dispatcher
 * (cGameChiefDispatcher) that cannot start coroutines itself. Each frame it also runs the
 * dispatcher's main loop and, in online challenge mode, forces a return to the main city once the
 * app has been out of focus too long. The public Start* methods launch the resource check and
 * update, the staged startup that reports progress on the logo window, and the settle, enter and
 * exit sequences of a challenge. Settle ends by calling StartChallengeSellte, and enter and exit
 * end by calling ENTER_StateFinished and EXIT_StateFinished, so the dispatcher advances only when
 * each sequence reaches that point. The rest posts device and statistic forms to the URL held in
 * VersionChecker.instance.deviceActivation, each with a 28-second real-time timeout; one kind of
 * send records a PlayerPrefs key after a status "1" reply so it is not sent again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using HayUtil;

public class GameChiefDispatcherHelper : MonoBehaviour
{
    #region Statistic

    /// <summary>
    /// Start point of level loading, in Time.realtimeSinceStartup seconds. Nothing in this class
    /// assigns it; ChallengeModeEnterProcess subtracts it from the current real time to get the
    /// loading period it reports.
    /// </summary>
    public static float StatisticDataForRepeatForLevelStartTime;

    #endregion

    #region Http&Https访问检测

    /// <summary>
    /// Time limit shared by all three POST coroutines. They measure it with
    /// Time.realtimeSinceStartup, so it counts real seconds and is not stretched by Time.timeScale.
    /// </summary>
    private float mMaxConnectionTimeOut = 28.0f;

    #endregion


    /// <summary>
    /// Unity calls this when the application gains or loses focus. Both branches reset the elapsed
    /// time to zero. Losing focus sets the flag, so Update starts counting from zero; regaining
    /// focus clears the flag, so a short absence never adds up across several focus losses.
    /// </summary>
    private void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            cGameChiefDispatcher.ClientLostFocusFlag = false;
            cGameChiefDispatcher.ClientLostFocusTimeLenght = 0.0f;
        }
        else
        {
            cGameChiefDispatcher.ClientLostFocusFlag = true;
            cGameChiefDispatcher.ClientLostFocusTimeLenght = 0.0f;
        }
    }

    private void Update()
    {
        // The dispatcher's main loop runs every frame before the focus check, whether or not a
        // challenge is active.
        cGameChiefDispatcher.Instance.MainLoop();

        if (cGameChiefDispatcher.IsChallengeMode)
        {
            // Only online challenges are left automatically; an offline challenge keeps waiting
            // however long focus is lost.
            if (GameWorld.Instance.IsOnlineGameMode())
            {
                if (cGameChiefDispatcher.ClientLostFocusFlag)
                {
                    // Time.deltaTime is scaled by Time.timeScale, so the absence is counted in
                    // game time. During the 0.1 slow motion of the settle sequence it grows ten
                    // times slower than real time.
                    cGameChiefDispatcher.ClientLostFocusTimeLenght += Time.deltaTime;
                    // The configured value is divided by 100 to get seconds. For example, a value
                    // of 3000 gives a limit of 30 seconds of counted time.
                    if (
                        cGameChiefDispatcher.ClientLostFocusTimeLenght > (float) ConstValue.OnlineGameModeAutoExitBattleOnLostFocusTime.Value / 100.0f)
                    {
                        // AI, the UI start flag and time scale are put back to normal running
                        // values before the forced settlement, so the settle sequence does not
                        // start from a paused or slowed state.
                        AIDecisionManager.GlobalExecAI = true;
                        SceneLogicObjectManager.UIStartProcess = false;
                        Time.timeScale = 1;
                        // Update keeps coming here every frame while the flag stays set and the
                        // time keeps rising, so the IsSellte check stops the settlement from being
                        // entered again on later frames.
                        if (cGameChiefDispatcher.IsChallengeMode && !cGameChiefDispatcher.IsSellte)
                        {
                            cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DIRECTRETURNMAINCITY);
                        }
                    }
                }
            }
        }
    }

    public void StartAsyncResCheckAndUpdate() {
        // Each Start* method starts a new coroutine on this component. The coroutine stops if this
        // GameObject is disabled or destroyed, and calling a method twice runs two instances side
        // by side.
        StartCoroutine(AsyncResCheckAndUpdate());
    }

    public void StartSystemInitProcess()
    {
        StartCoroutine(SystemInitProcess());
    }

    public void StartChallengeSellteProcess()
    {
        StartCoroutine(ChallengeSellteProcess());
    }

    public void StartChallengeTowerLevelProcess()
    {
        StartCoroutine(ChallengeTowerLevelProcess());
    }

    public void StartChallengeModeEnterProcess()
    {
        StartCoroutine(ChallengeModeEnterProcess());
    }

    public void StartChallengeModeExitProcess()
    {
        StartCoroutine(ChallengeModeExitProcess());
    }

    /// <summary>
    /// Together these two totals form the denominator of every logo-window progress value: step *
    /// 1000 / (30 + 5). For example, step 7 gives 7000 / 35 = 200 on the 0 to 1000 scale.
    /// </summary>
    public static readonly int SystemInitTotalStep = 30;
    public static readonly int ConfigDataLoadTotalStep = 5;
    public static readonly float ConfigDataLoadStepTimeDelta = 0.2f;

    #region 资源检查更新相关流程

    /// <summary>
    /// Runs three stages in strict order: the resource list check, the resource update, and the
    /// misc processing. Each stage is polled every 0.1 seconds while the logo window shows its
    /// progress. Only when all three report done does it call InitGameSystem, so a stage that never
    /// finishes holds back the rest of startup.
    /// </summary>
    private IEnumerator AsyncResCheckAndUpdate()
    {
        ResListChecker.instance.StartChecking();

        while (!ResListChecker.instance.isDone)
        {
            // The checker's progress is a fraction that is multiplied by 1000 for the window's 0
            // to 1000 scale. For example, 0.45 shows as 450.
            AllWndInstance.Instance.LogoWndInstance.SetPercent(ResListChecker.instance.progress*1000);
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ResListChecker.instance.description);
            yield return new WaitForSeconds(0.1f);
        }

        // The updater is started only after the list check is done, so it works from the finished
        // check.
        ResUpdater.instance.StartUpdating();

        while (!ResUpdater.instance.IsDone)
        {
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.CheckAndUpdate +
                                                                   cGameChiefDispatcher.LoadDotsText);
            // TotalDownloadProgress is scaled the same way as the list-check progress, so the bar
            // restarts from the update stage's own fraction.
            AllWndInstance.Instance.LogoWndInstance.SetPercent(ResUpdater.instance.TotalDownloadProgress*1000);
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ResUpdater.instance.updateDescription);
            yield return new WaitForSeconds(0.1f);
        }

        // Misc processing starts only after every resource update has finished.
        MiscUpdater.instance.HandleMiscProcess();
        
        while (!MiscUpdater.instance.isDone)
        {
            AllWndInstance.Instance.LogoWndInstance.SetPercent(MiscUpdater.instance.updateProgress * 1000f);
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(MiscUpdater.instance.updateDescription);
            yield return new WaitForSeconds(0.1f);
        }
        
        // Reached only after all three isDone flags are true; this is the hand-off from the update
        // flow to system initialization.
        cGameChiefDispatcher.Instance.InitGameSystem();
        yield return new AsyncOperation();
    }

    #endregion

    #region 系统初始化流程

    /// <summary>
    /// Brings the game from a started Main to the login state in a fixed order. It waits for Main,
    /// binds the serialized descriptions, loads app data and applies render settings, then waits
    /// for the dispatcher to leave SYSINITENTER and for skill config data. After that it calls the
    /// managers' Init methods one after another and finally switches to LOGINSTATE. The yields
    /// between groups of Init calls spread the work over frames, so the logo window can redraw its
    /// label and bar between them.
    /// </summary>
    private IEnumerator SystemInitProcess()
    {
        cGameChiefDispatcher.ShowSystemIndicator();
        // The indicator starts at 1. Each later label uses a post-increment, so it shows the
        // current step and then moves on. For example, the first label reads [1/total] and the
        // next one reads [2/total].
        cGameChiefDispatcher.SystemStartUpStepIndicator = 1;

        // yield return 1 only waits one frame, because Unity treats any value that is not a known
        // yield instruction as a one-frame wait. The label is refreshed every frame until Main
        // reports it has started.
        while (!Main.MainIsStarted)
        {
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.SystemStarting +
                                                                   "[" + cGameChiefDispatcher.SystemStartUpStepIndicator +
                                                                   "/" +
                                                                   cGameChiefDispatcher.SystemStartUpTotalStep + "]" +
                                                                   cGameChiefDispatcher.LoadDotsText);
            yield return 1;
        }

        // A one-time test log entry. The PlayerPrefs key is written before logging, and only its
        // presence is checked, so the entry is logged at most once for as long as the key stays
        // stored.
        if (PublishVersion.ForceBuglySendTestMessage &&
            !PlayerPrefs.HasKey(PublishVersion.ForceBuglySendTestMessageSettingKey))
        {
            PlayerPrefs.SetInt(PublishVersion.ForceBuglySendTestMessageSettingKey, 0);
            HayUtil.Debug.LogError("*[BuglyTestMessage]*" + SystemLogModule.BuglyTestMessage);
        }

        // Counts progress units for the logo bar, separately from the text indicator. By the time
        // the config wait loop starts it has reached 3.
        var _initStep = 1;

        // Step 1 of 35 gives 1000 / 35, about 28.6 on the 0 to 1000 scale.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        yield return 0;

        // Each BindData call has a label before and after it, and each label increments the
        // indicator, so the count moves on even when a bind returns without waiting.
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        LevelResDependDescSerialization.BindData();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        _initStep++;
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        yield return 0;
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        PlayMakerRerfenceResDescSerialization.BindData();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        LevelEntityGroupsDescSerialization.BindData();
        _initStep++;
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        yield return 0;
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        EntityRelevantAssetDescSerialization.BindData();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        // App data is loaded after the four description tables are bound. The render quality and
        // frame limit below are applied after that.
        GameApplication.Instance.LoadData();

        RenderQualityManager.StartRenderQuality();

        // StartRenderQuality runs first, and the frame limit is then read from
        // RenderQualityManager.
        Application.targetFrameRate = RenderQualityManager.EvaluateRenderFrameLimit();

        // Check Orientation
        if (SdkManagerNew.Instance.CheckEnableAutoRotation())
        {
            // Auto-rotation is limited to the two landscape orientations. The allowed set is
            // chosen before Screen.orientation is switched to AutoRotation, so the device can only
            // turn between landscape left and landscape right. When the check is false, the
            // orientation settings are left as they are and only a log is reported.
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.orientation = ScreenOrientation.AutoRotation;

            SystemLogModule.ReportLog("", "CheckEnableAutoRotation == true", "");
        }
        else
        {
            SystemLogModule.ReportLog("", "CheckEnableAutoRotation == false", "");
        }

        yield return 1;

        // The main state is changed outside this coroutine, so startup waits one frame at a time
        // until the dispatcher has left SYSINITENTER.
        while (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.SYSINITENTER)
            yield return 1;

        // While skill config data is still loading, the bar creeps forward, but _initStep is
        // clamped to ConfigDataLoadTotalStep. Starting from 3 it goes 4, 5, 5, and so on, so the
        // bar stops at 5000 / 35, about 142.9, however long the wait lasts. The indicator is not
        // incremented here, so the label text repeats.
        while (!DataInitFlag.SkillConfigDataIsInitalization)
        {
            _initStep++;
            _initStep = Mathf.Clamp(_initStep, 0, ConfigDataLoadTotalStep);
            AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
            yield return 1;
        }

        // After the wait, the step is set to exactly 5 whether or not the loop ran. The
        // post-increment shows 5/35 (about 142.9) and leaves _initStep at 6.
        _initStep = ConfigDataLoadTotalStep;
        AllWndInstance.Instance.LogoWndInstance.SetPercent(
            Mathf.Clamp(((_initStep++) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep)), 0, 1000));
        yield return 0;
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        // The scene is loaded by name through ResourceMoudle before the remaining managers are
        // initialized.
        ResourceMoudle.LoadLevel("Scene_0000_Dljm_01");

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        HackProcessModule.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        #region CameraControlParameterManager

        CameraControlParameterManager.Instance.Init();

        #endregion

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        #region VectrosityModuleManager

        VectrosityModuleManager.Instance.Init();

        #endregion

        yield return 0;

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        // This call shows 6 without incrementing, about 171.4. From the next call on, every
        // SetPercent uses ++_initStep, so the bar moves one unit before the Init call that follows
        // it.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        BuffControllerContextManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        // The pre-increments count from 7 (200) up to 32 at the call before the four final
        // modules, which is 32000 / 35, about 914.3. A few steps, such as
        // DummyObjectModuleManager, move only the label and not the bar.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        SkillControllerContextManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        cCharacterManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        SkillSelectHandlerManager.Instance.Init();

        yield return 0;

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        InputSystemManager.Init();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        // This yields after the input system is set up, and the command distributor is initialized
        // on the next frame.
        cInputCommandDist.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        FsmGlobalVariableSync.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));
        DynamicObjectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        SceneLogicObjectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        DynamicEffectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        DynamicSkillAttackObjectManager.Instance.Init();

        yield return 0;

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        LineEffectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        AnimatorEffectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        HitedColorEffectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        TimeEffectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        DummyObjectModuleManager.Instance.Init();

        // This step only advances the label text; the bar is not moved for
        // CommonHelperObjectManager.
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        CommonHelperObjectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        CharacterWeaponManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        UseInputFlagManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        DropItemObjectCreater.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        DropItemObjectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        ChallengePreLoadingModule.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        MainCityPreLoadingModule.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        TowerPreLoadingModule.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        RemotePlayerManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        SceneFlagObjectManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        // These two managers share one label and one progress unit.
        AIDecisionManager.Instance.Init();
        SpaceSectionUnitManager.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((++_initStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        // These four modules are initialized in the same frame with no progress update between
        // them. The bar is then filled completely below.
        FormationManager.Instance.Init();

        ManualAutoPlayModuleManager.Instance.Init();

        LevelMainLogicModule.Instance.Init();

        MovieControllerModule.Instance.Init();

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        // The numerator equals the denominator, so this always sets exactly 1000, whatever value
        // _initStep reached. A full bar therefore does not depend on the number of pre-increments
        // above.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((SystemInitTotalStep + ConfigDataLoadTotalStep) * 1000.0f / (SystemInitTotalStep + ConfigDataLoadTotalStep), 0, 1000));

        yield return 0;

        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.ResLoad + "[" + cGameChiefDispatcher.SystemStartUpStepIndicator++ + "/" + cGameChiefDispatcher.SystemStartUpTotalStep + "]" + cGameChiefDispatcher.LoadDotsText);

        // The roles head bar window is made active before the state switch, so it exists once
        // login begins.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager);

        // The dispatcher moves to LOGINSTATE only after every Init call above has returned.
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGINSTATE);

        // The low render level maps are reset after the state switch and before the hero data
        // collection and memory cache systems start.
        DynamicEffectManager.ResetLowRenderLevelEffectMapDict();
        HitedColorEffectManager.ResetLowRenderLevelEntityMapDict();

        HeroEntityRelevantDataCollectManager.StartSystem();

        ResMemoryCacheManager.StartupSystem();

        // This hides the indicator that was shown at the start of this coroutine, after all other
        // startup work is done.
        cGameChiefDispatcher.HideSystemIndicator();
    }

    #endregion


    #region 挑战模式相关流程协程

    /// <summary>
    /// Plays the end-of-challenge presentation and then hands control back through
    /// StartChallengeSellte, which runs whichever branch is taken. The presentation is skipped when
    /// init mission data exists and either the current space is that mission's space or the mode is
    /// a direct return to the main city. Online, only the boss mode that IsOnlineGVsBossMode
    /// detects gets slow motion and a show. Offline, the show needs a victory mode and
    /// LevelConditionManager.EnablePlayVictoryShow.
    /// </summary>
    private IEnumerator ChallengeSellteProcess()
    {
        // The damage labels and monster tip window are cleared first, so none remain on screen
        // during the victory show.
        DamageTextWnd.Instance.RealeaseLabel();
        DamageTextWnd.mWndRoot.SetActive(false);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, true);

        // Hero assets are marked before the memory cache is taken, so the cache step sees them as
        // marked.
        HeroEntityRelevantDataCollectManager.MarkAllHeroEntityRelevantAssets();
        ResMemoryCacheManager.Cached();

        // The init mission id comes from a configured constant; a null result counts as "not in
        // the init mission's space" in the test below.
        var missionData = MissionDataManager.Instance.GetData((uint) ConstValue.InitMission.Value);

        if (missionData == null ||
            (missionData.SpaceDataID != GameWorld.Instance.SpaceID &&
             cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DIRECTRETURNMAINCITY))
        {
            InputSystemManager.DisableManualInput = false;

            if (SceneBGMusicController.Owner != null && SceneBGMusicController.Owner.activeSelf)
            {
                SceneBGMusicController.Owner.SetActive(false);
            }

            AllWndInstance.Instance.HPWndWndInstance.ShowHP(false);
            AllWndInstance.Instance.BattleWndInstance.Hide();
            JoystickSystem.SetJoystickActive(false);

            if (cCharacterManager.Manual != null && cCharacterManager.Manual.IsMove)
            {
                cCharacterManager.Manual.TerminateMove_AICommand();
            }

            if (GameWorld.Instance.IsOnlineGameMode())
            {
                if (GameWorld.Instance.IsOnlineGVsBossMode())
                {
                    // WaitForSeconds uses scaled time, so at a time scale of 0.1 the 0.5 second
                    // wait lasts about 5 real seconds of slowed action with camera shake and
                    // motion blur.
                    Time.timeScale = 0.1f;
                    cMainCameraManager.Instance.ShakeCamera(19, 1);
                    cMainCameraManager.Instance.PlayMotionBlurEffect(2f, true, 15f);

                    yield return new WaitForSeconds(0.5f);

                    Time.timeScale = 1f;

                    if (IsVictorySellteMode())
                    {
                        PlaceVictoryShowModule();
                        Transform victoryTransform = VictoryShowModule.SELF.transform;
                        int victoryIndex = 0;

                        // This prepares every level entity for the show. Living entities lose
                        // their buffs, non-heroes are hidden, hero summons have their summon time
                        // cleared, and living heroes in a transformed avatar are restored. The
                        // branches are tested in a different order from the offline loop below:
                        // here an entity that is not a hero is hidden even if it is a summon.
                        foreach (var entity in GameEntityManager.AllLevelEntitieList)
                        {
                            if (!entity.IsDead)
                            {
                                entity.ClearBuff();
                            }

                            if (!entity.IsHero)
                            {
                                var character = cCharacterManager.GetCharacterInAllGroup(entity.ID);
                                if (character != null)
                                {
                                    character.Hidden();
                                }
                            }
                            else if (entity.IsSummon)
                            {
                                if (!entity.IsDead)
                                {
                                    entity.CleanSummonTime();
                                }
                            }
                            else if (!entity.IsDead && entity.IsTranAvatarState)
                            {
                                entity.ForceRestoreAvatarFromMonsterAvatar();
                            }
                        }

                        yield return new WaitForSeconds(0.2f);

                        // Up to four living, non-summon local heroes are placed. A character that
                        // is dead or missing does not use up a show slot. A dead character is
                        // hidden and moved to the victory point instead of playing the action.
                        foreach (var entity in GameEntityManager.AliveEntitieList)
                        {
                            if (entity.eFaction != Faction.LocalHero || entity.IsSummon)
                                continue;

                            if (victoryIndex >= 4)
                                break;

                            var character = cCharacterManager.GetCharacterInAllGroup(entity.ID);
                            if (character == null)
                                continue;

                            if (!character.IsDead)
                            {
                                character.Deactived();
                                character.ForceSetPosition(GetLevelVictoryPosition());
                                // The layout is always queried for four positions here, while the
                                // offline branch uses the actual battle hero count.
                                Transform showTransform = VictoryShowModule.QueryVictoryShowPosition(4, victoryIndex++);
                                cCharacterManager.BattleEntityPlayVictoryAction(character, showTransform.position,
                                    showTransform.eulerAngles.y, MecanimaControlParameter.MecanimaState_Name[21]);
                            }
                            else
                            {
                                character.Hidden();
                                character.ForceSetPosition(GetLevelVictoryPosition());
                            }
                        }

                        PlayVictoryCameraShow(victoryTransform);

                        yield return new WaitForSeconds(4f);
                    }
                    else
                    {
                        // The boss mode result without a victory only pauses for one second before
                        // settlement.
                        yield return new WaitForSeconds(1f);
                    }
                }
            }
            else if (IsVictorySellteMode() && LevelConditionManager.EnablePlayVictoryShow)
            {
                // Only a normal victory gets the short slow motion: 0.3 scaled seconds at 0.4
                // speed, about 0.75 real seconds.
                if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY)
                {
                    Time.timeScale = 0.4f;
                    yield return new WaitForSeconds(0.3f);
                    Time.timeScale = 1f;
                }

                // The same preparation as the online loop, but a summon is checked first, so any
                // summon has its summon time cleared rather than being hidden.
                foreach (var entity in GameEntityManager.AllLevelEntitieList)
                {
                    if (!entity.IsDead)
                    {
                        entity.ClearBuff();
                    }

                    if (entity.IsSummon)
                    {
                        if (!entity.IsDead)
                        {
                            entity.CleanSummonTime();
                        }
                    }
                    else if (!entity.IsHero)
                    {
                        var character = cCharacterManager.GetCharacterInAllGroup(entity.ID);
                        if (character != null)
                        {
                            character.Hidden();
                        }
                    }
                    else if (!entity.IsDead && entity.IsTranAvatarState)
                    {
                        entity.ForceRestoreAvatarFromMonsterAvatar();
                    }
                }

                yield return new WaitForSeconds(0.2f);

                // Living enemies are deactivated if active, dead ones are hidden, and null entries
                // are skipped.
                if (cCharacterManager.LocalEnemyCharactersList.Count > 0)
                {
                    foreach (var enemy in cCharacterManager.LocalEnemyCharactersList)
                    {
                        if (enemy == null)
                            continue;

                        if (!enemy.IsDead)
                        {
                            if (enemy.IsActived)
                            {
                                enemy.Deactived();
                            }
                        }
                        else
                        {
                            enemy.Hidden();
                        }
                    }
                }

                // The screen is covered while characters are moved. PlayVictoryCameraShow later
                // starts the cover's flow-out.
                AllWndInstance.Instance.CoverInstance.Black();

                // Every character except the locally controlled hero is pushed 1000 units down.
                // Heroes placed by the loop below are then given their show positions, and the
                // others remain below the scene.
                Vector3 hideOffset = new Vector3(0f, -1000f, 0f);
                foreach (var character in cCharacterManager.All)
                {
                    if (character == null || character.LocalControledHero)
                        continue;

                    character.Root.transform.position = character.Root.transform.position + hideOffset;
                }

                PlaceVictoryShowModule();
                Transform victoryTransform = VictoryShowModule.SELF.transform;
                int victoryIndex = 0;

                // The four formation slots are read in order. An id of 0 is treated as an empty
                // slot. A dead hero is hidden and skipped without using up an index, so if the
                // POS2 hero is dead, the POS3 hero gets show index 1.
                HeroPosEnum[] heroPositions = { HeroPosEnum.POS1, HeroPosEnum.POS2, HeroPosEnum.POS3, HeroPosEnum.POS4 };
                for (int p = 0; p < heroPositions.Length; p++)
                {
                    ulong heroId = HeroPosDAL.Instance.GetHeroIDByPos(heroPositions[p]);
                    if (heroId == 0)
                        continue;

                    var hero = cCharacterManager.GetCharacterInAllGroup(heroId);
                    if (hero == null)
                        continue;

                    if (hero.IsDead)
                    {
                        hero.Hidden();
                        continue;
                    }

                    hero.Deactived();
                    // Only the hero in the first slot is moved to the level victory point before
                    // its victory action is played.
                    if (p == 0)
                    {
                        hero.ForceSetPosition(GetLevelVictoryPosition());
                    }
                    // The show layout follows the battle's hero entity count, which can differ
                    // from the number of heroes actually placed.
                    Transform showTransform = VictoryShowModule.QueryVictoryShowPosition(GameEntityManager.BattleHeroEntityCount, victoryIndex++);
                    cCharacterManager.BattleEntityPlayVictoryAction(hero, showTransform.position,
                        showTransform.eulerAngles.y, MecanimaControlParameter.MecanimaState_Name[21]);
                }

                if (cCharacterManager.CloneBattleEntitysList.Count > 0)
                {
                    // The first clone is placed at the victory point and the others are placed
                    // relative to it. Position and yaw come from the level data divided by 100;
                    // for example, a stored Y rotation of 9000 gives 90 degrees.
                    Vector3 clonePosition = GetLevelVictoryPosition();
                    float cloneRotation = GameWorld.Instance.Info.LevelVictoryPos.Data.Rot.Y / 100f;

                    float groundHeight = NavigationCommon.GetGroundHeight(clonePosition.x, clonePosition.z);
                    // ERRORGROUNDHEIGHT means no ground was found, so the height from the level
                    // data is kept.
                    if (groundHeight != NavigationCommon.ERRORGROUNDHEIGHT)
                    {
                        clonePosition.y = groundHeight;
                    }

                    cCharacterManager.CloneBattleEntitysList[0].transform.position = clonePosition;
                    // Resetting to identity before Rotate makes the yaw absolute instead of adding
                    // to the clone's previous rotation.
                    cCharacterManager.CloneBattleEntitysList[0].transform.localRotation = Quaternion.identity;
                    cCharacterManager.CloneBattleEntitysList[0].transform.Rotate(Vector3.up, cloneRotation, Space.Self);
                    // The camera show is then centred on the first clone rather than on the show
                    // module.
                    victoryTransform = cCharacterManager.CloneBattleEntitysList[0].transform;
                    cCharacterManager.CloneBattleActionPlayAction(cCharacterManager.CloneBattleEntitysList[0], MecanimaControlParameter.MecanimaState_Name[21]);

                    for (int i = 1; i < cCharacterManager.CloneBattleEntitysList.Count; i++)
                    {
                        // GetVictoryPosition fills clonePosition and cloneRotation by reference
                        // for index i, overwriting the previous values before they are snapped to
                        // the ground and applied.
                        GameWorld.Instance.GetVictoryPosition(victoryTransform, i, ref clonePosition, ref cloneRotation);

                        groundHeight = NavigationCommon.GetGroundHeight(clonePosition.x, clonePosition.z);
                        if (groundHeight != NavigationCommon.ERRORGROUNDHEIGHT)
                        {
                            clonePosition.y = groundHeight;
                        }

                        cCharacterManager.CloneBattleEntitysList[i].transform.position = clonePosition;
                        cCharacterManager.CloneBattleEntitysList[i].transform.localRotation = Quaternion.identity;
                        cCharacterManager.CloneBattleEntitysList[i].transform.Rotate(Vector3.up, cloneRotation, Space.Self);
                        cCharacterManager.CloneBattleActionPlayAction(cCharacterManager.CloneBattleEntitysList[i], MecanimaControlParameter.MecanimaState_Name[21]);
                    }
                }

                PlayVictoryCameraShow(victoryTransform);

                yield return new WaitForSeconds(4f);
            }
        }

        // Settlement is started on every path, after any presentation has finished waiting.
        cGameChiefDispatcher.Instance.StartChallengeSellte();
    }

    /// <summary>
    /// The victory modes that get a show are normal, tower and activity victories; the arena
    /// victory mode is not included.
    /// </summary>
    private static bool IsVictorySellteMode()
    {
        return cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY ||
               cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY ||
               cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY;
    }

    /// <summary>
    /// Level positions are divided by 100 to get world units. For example, a stored X of 1250
    /// becomes 12.5.
    /// </summary>
    private static Vector3 GetLevelVictoryPosition()
    {
        return new Vector3(GameWorld.Instance.Info.LevelVictoryPos.Data.Pos.X / 100f,
            GameWorld.Instance.Info.LevelVictoryPos.Data.Pos.Y / 100f,
            GameWorld.Instance.Info.LevelVictoryPos.Data.Pos.Z / 100f);
    }

    /// <summary>
    /// Moves the shared show module to the level victory point and gives it an absolute yaw by
    /// resetting its rotation before turning it about the up axis.
    /// </summary>
    private static void PlaceVictoryShowModule()
    {
        VictoryShowModule.SELF.transform.position = GetLevelVictoryPosition();
        VictoryShowModule.SELF.transform.localRotation = Quaternion.identity;
        VictoryShowModule.SELF.transform.Rotate(Vector3.up, GameWorld.Instance.Info.LevelVictoryPos.Data.Rot.Y / 100f, Space.Self);
    }

    /// <summary>
    /// Sets the victory field of view and, when a target is given, turns the configured camera
    /// offsets from the target's local space into world vectors. A temporary object takes the
    /// target's position and local rotation with unit scale. TransformVector then applies rotation
    /// only, with no translation and no scaling, before the vectors are passed to
    /// SetCameraRelatively. Destroy removes the helper at the end of the frame.
    /// </summary>
    private void PlayVictoryCameraShow(Transform victoryTransform)
    {
        cMainCameraManager.Instance.SetCameraFov(GameWorld.VictoryCameraFov);

        if (victoryTransform != null)
        {
            var cameraHelper = new GameObject();
            cameraHelper.transform.position = victoryTransform.position;
            cameraHelper.transform.localRotation = victoryTransform.localRotation;
            cameraHelper.transform.localScale = Vector3.one;

            Vector3 positionDelta = cameraHelper.transform.TransformVector(GameWorld.VictoryCameraLocalRelativelyPositionDelta);
            Vector3 lookAtDelta = cameraHelper.transform.TransformVector(GameWorld.VictoryCameraRelativelyLookAtDelta);
            cMainCameraManager.Instance.SetCameraRelatively(positionDelta, lookAtDelta);

            Destroy(cameraHelper);
        }

        // The camera victory play, cover flow-out and UI sound run even when no target transform
        // was given.
        cMainCameraManager.Instance.PlayCameraVictory();
        AllWndInstance.Instance.CoverInstance.StartFlowOut(0.5f, 0f);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[71], 90, 1f);
    }

    private IEnumerator ChallengeTowerLevelProcess()
    {
        yield return null;
    }

    /// <summary>
    /// Prepares a loaded challenge scene for play. It starts global variable sync, sets the camera
    /// mode, opens battle windows, preloads effect sounds and loads the level controller, then
    /// calls ENTER_StateFinished. Once the state is finished it starts music, AI and input, reports
    /// the loading time, and clears ChallengeEnterProcessIsRuning as its very last step. The load
    /// bar advances by fixed fractions of MaxProcessPercent: 0.15 * 0.1 is 1.5% and 0.3 * 0.1 is
    /// 3%. The fixed calls add up to 34.5%, plus ObjectAddStep for each sound preloaded.
    /// </summary>
    private IEnumerator ChallengeModeEnterProcess()
    {
        FsmGlobalVariableSync.Instance.StartSyncData();

        SceneLogicObjectManager.Instance.HashLogicObject(string.Empty);

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.15f*0.1f);

        cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.CHALLENGEMODE;

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.15f*0.1f);
        
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);


        // The boss show window is activated and then at once deactivated, but only on boss levels
        // and when the machine is not marked as low memory.
        if (GameWorld.IsBossLevel() && !RenderQualityManager.IsLowMemoryMachine())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow,true);
        }

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        yield return 0;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MOVIE);

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
        }

        SkillControllerContextManager.ResetSkillContorllerContextGlobalUniqueID();

        // The scene is told its map resources are done for the dispatcher's current space data id,
        // cast to uint.
        GameWorld.Instance.Scene.OnMapResLoadComplete((uint)cGameChiefDispatcher.SpaceDataID);

        if (cCharacterManager.Player != null)
        {
            // The player character is deactivated during entry; the exit sequence later revives
            // it.
            cCharacterManager.Player.Deactived();
        }

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        yield return 0;

        if (!RenderQualityManager.IsLowMemoryMachine())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, true);
        }

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);

        // GVS 屏蔽主UI -Begin
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            // In the boss mode, the regular battle UI is hidden and a touch notice is shown with
            // its click handling turned off.
            UIBattleDAL.Instance.HideBattleUI();

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName( 90112380));
            AllWndInstance.Instance.TouchNoticeWndInstance.DisableOnClick();
        }
        // GVS 屏蔽主UI -End

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP);

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            // The boss HP bar starts hidden on every entry; the exit sequence hides it again.
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHPActive(false);
        }

        // A forced garbage collection runs only for the MIDDLE memory level. Both branches yield,
        // so the next step always runs on a later frame.
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MIDDLE)
        {
            System.GC.Collect();
            yield return 1;
        }
        else
        {
            yield return 0;
        }

        #region Preload Resources

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        if (PreLoadingExecutor.mPreLoadEffectSoundList.Count > 0)
        {
            // Entries that fail the local resource check are skipped and add no progress. The
            // yield test uses the list index i, so index 0 always yields. With a step of 5, yields
            // happen at i = 0, 5, 10 for entries that pass the check. mPreLoadCountStepIdle must
            // not be zero, because the modulo would throw.
            for (var i = 0; i < PreLoadingExecutor.mPreLoadEffectSoundList.Count; i++)
            {
                if (!LocalValidResourceDescSerialization.VerifyLocalRes(PreLoadingExecutor.mPreLoadEffectSoundList[i],
                    ResType.T_EffectSound))
                {
                    continue;
                }

                AudioClipManager.Instance.PreLoadAudioClip(
                    PreLoadingExecutor.mPreLoadEffectSoundList[i],
                    ResType.T_EffectSound);

                ResourceLoadWnd.AddPercent(PreLoadingExecutor.ObjectAddStep);

                if (i % PreLoadingExecutor.mPreLoadCountStepIdle == 0)
                {
                    yield return PreLoadingExecutor.mPreLoadStepRate;
                }
            }

            // The list is cleared after the loop, so the same sounds are not preloaded on the next
            // entry.
            PreLoadingExecutor.mPreLoadEffectSoundList.Clear();
        }

        #endregion


        #region Level Controller

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        if (GameWorld.ActiveLocalLevelControl)
        {
            // The controller name is built from the space id; for example, SpaceID 1203 gives
            // "LevelController_1203". It is loaded only when local level control is active.
            LevelMainLogicModule.LoadLevelController("LevelController_" + GameWorld.Instance.SpaceID);
        }

        #endregion

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        if (AllWndInstance.Instance.SystemMessageWndInstance.IsOpen())
        {
            AllWndInstance.Instance.SystemMessageWndInstance.Hide();
        }

        // The screen is covered, the camera is restored and the loading window is destroyed before
        // the dispatcher is told that entry has finished.
        AllWndInstance.Instance.CoverInstance.Black();

        cMainCameraManager.Instance.RestoreCameraToStandard();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, true);

        SanBoxCameraAgent.TurnOffSanBoxCamera();

        // The dispatcher is told here that entry is finished, while this coroutine continues with
        // play start-up on the following frames.
        cGameChiefDispatcher.Instance.ENTER_StateFinished();

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.3f*0.1f);

        yield return 0;

        // Scene music is started through the controller component on the owner object, if both
        // exist.
        if (SceneBGMusicController.Owner != null)
        {
            var _controller = SceneBGMusicController.Owner.GetComponent<SceneBGMusicController>();

            if (_controller != null)
            {
                _controller.PlayMusic();
            }
        }

        BattleDamageHelper.InitSkillParameter();

        cMainCameraManager.VictoryMovieIsProcess = false;

        // In online mode AI decisions are turned off on this client; offline they are turned on.
        if (GameWorld.Instance.IsOnlineGameMode())
        {
            AIDecisionManager.GlobalExecAI = false;
        }
        else
        {
            AIDecisionManager.GlobalExecAI = true;
        }


        CameraControlParameterContainer.EnableBossCameraProcess = true;

        DataSerializeNumberHelper.ResetBaseTimeLine();

        InputSystemManager.Show();

        SceneRenderObjectManager.Show();

        InputSystemManager.Reset();

        SkillEffectAreaBoundManager.StartBoundAreasEffect();

        cLocalSummonBattleEntityManager.Clean();

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent*0.15f*0.1f);

        // The level start event fires only when the level controller was loaded above under the
        // same condition.
        if (GameWorld.ActiveLocalLevelControl)
        {
            LevelMainLogicModule.LevelStartExecEvent();
        }

        // Statistic
        float loadingPeriod = Time.realtimeSinceStartup - StatisticDataForRepeatForLevelStartTime;
        // The loading period is sent in tenths of a second, truncated. For example, 12.37 seconds
        // becomes "123".
        string str_time = ((int)(loadingPeriod * 10)).ToString();
        JsonData json_data = new JsonData();
        json_data["space_id"] = cGameChiefDispatcher.mSpaceDataID.ToString();
        json_data["status"] = "2";
        json_data["time"] = str_time;
        // The level loading statistic is reported with status "2" and the space id before the
        // server is told the level is ready.
        cGameChiefDispatcher.Instance.SendStatisticDataForRepeat(eStatisticForRepeatType.LevelLoading, json_data.ToJson());

        if (GameWorld.Instance.IsOnlineGameMode())
        {
            // Only online mode notifies the server that the level is ready.
            GameWorld.Instance.Scene.LevelIsReadyEventToServer();
        }

        #region Preload Resources

        PreLoadingExecutor.mPreLoadEffectSoundList.Clear();
        // The sound list is cleared again before delayed loading starts, so delayed loading does
        // not begin with leftover entries.
        ChallengePreLoadingModule.Instance.StartDelayLoading();
        
        #endregion

        // The running flag is cleared only after every other step, so while it is still set the
        // entry sequence has not finished.
        cGameChiefDispatcher.ChallengeEnterProcessIsRuning = false;

        yield return null;
    }

    /// <summary>
    /// Tears down the challenge over several frames. It stops sync, releases logic objects and
    /// removes battle windows, may open the battle result window, revives the player and then calls
    /// EXIT_StateFinished. After that it may send the local player to space 0, either because the
    /// result space is the init mission's space or, after a direct return, once the dispatcher
    /// reaches CHALLENGESETTLESTATE.
    /// </summary>
    private IEnumerator ChallengeModeExitProcess()
    {
        // The UI camera is opened only when its GameObject is already active in the hierarchy.
        if (UIFrameCheck.GetUICamera().gameObject.activeInHierarchy)
        {
            UIFrameCheck.OpenUICamera();
        }

        // 為了能殘留著Boss大頭像，但是把血條先關起來
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetBossHPActive(false);
        }

        LocalPlayerControler.Instance.ClearInvisibleServants();

        // This stops the sync that ChallengeModeEnterProcess started.
        FsmGlobalVariableSync.Instance.StopSyncData();

        cWndManager.Instance.SwitchPrimaryState();

        // Logic objects are released before the one-frame yields that spread the window teardown
        // over frames.
        SceneLogicObjectManager.Instance.ReleaseAllLogicObject();

        yield return 1;

        // Movie, damage text, boss show and aim windows are removed, with a frame between groups.
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MOVIE, true);

        yield return 1;

        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT, true);
        
        // Boss Show
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BossShow, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_AIM, true);


        yield return 1;
        if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
        {
            AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);
        }

        yield return 1;

        // Mission data is fetched once and used twice: to decide whether to show the result
        // window, and afterwards to decide whether to go to space 0.
        var missionData = MissionDataManager.Instance.GetData((uint) ConstValue.InitMission.Value);

        // No result window is opened on a direct return to the main city, or when the result
        // window's space is the init mission's space.
        if (cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DIRECTRETURNMAINCITY)
        {
            if (missionData == null || missionData.SpaceDataID != AllWndInstance.Instance.ShowBattleResultWndInstance.GetSpaceId())
            {
                // Normal and activity results open the result window unless the player is in a big
                // space or the login window is open. The tower and arena cases do nothing here,
                // and any other mode matches no case.
                switch(cGameChiefDispatcher.mSellteMode)
                {
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY:
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL:
                        {
                            if (!GameWorld.Instance.IsInBigSpace() && !AllWndInstance.Instance.LoginWndInstance.IsOpen())
                            {
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult);
                            }
                        }
                        break;
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY:
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_FAIL:
                        {
                            if (!GameWorld.Instance.IsInBigSpace() && !AllWndInstance.Instance.LoginWndInstance.IsOpen())
                            {
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult);
                            }
                        }
                        break;
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY:
                        {
                        }
                        break;
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY:
                        {
                        }
                        break;
                    case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL:
                        {
                        }
                        break;
                }
            }
        }

        // The battle window finishes the battle before the dialog and battle windows are
        // destroyed.
        AllWndInstance.Instance.BattleWndInstance.FinishBattle();

        yield return 1;

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, true);

        UIBattleWndDAL.Instance.Reset();
        AllWndInstance.Instance.BattleWndInstance.Hide();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle, true);

        // The extra command window is destroyed only for this one battle type.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd, true);
        }

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, true);

        if (cCharacterManager.Player != null)
        {
            // The player deactivated during entry is revived before the dispatcher is told that
            // exit has finished.
            cCharacterManager.Player.Revive_Command();
        }

        yield return 1;

        // EXIT_StateFinished is called only after all windows are torn down; anything after it
        // runs while the dispatcher has already moved on.
        cGameChiefDispatcher.Instance.EXIT_StateFinished();

        yield return 1;

        // When the battle result belongs to the init mission's space, the local player is sent to
        // space 0.
        if (missionData != null && missionData.SpaceDataID == AllWndInstance.Instance.ShowBattleResultWndInstance.GetSpaceId())
        {
            PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, 0);
        }

        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DIRECTRETURNMAINCITY)
        {
            // On a direct return, the coroutine waits one frame at a time until the dispatcher
            // reaches CHALLENGESETTLESTATE, and only then sends the player to space 0.
            while (cGameChiefDispatcher.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE)
                yield return 1;
            PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, 0);
        }
            
    }

    #endregion

    /// <summary>
    /// Sends the device activation form only when OnlyDisplayOutNetServer is set and the activation
    /// URL is not null or empty. The same URL is used by both statistic sends below.
    /// </summary>
    public void ExecSendDeviceActivationInfo()
    {
        if (!PublishVersion.OnlyDisplayOutNetServer)
            return;

        HayUtil.Debug.Log("ExecSendDeviceActivationInfo,deviceActivation:" + VersionChecker.instance.deviceActivation);
        if (string.IsNullOrEmpty(VersionChecker.instance.deviceActivation))
            return;

        StopCoroutine(AsynSendDeviceActivationInfo());
        StartCoroutine(AsynSendDeviceActivationInfo());
    }

    /** 注意 支持iOS9 http的访问请求，及允许GET POST 重复异步请求
     */
    public void AsynSendStatisticDataForRepeat(eStatisticForRepeatType type, string json_data)
    {
        // Level loading statistics are sent only when deviceActivationForSwitch3 is exactly "1";
        // every other repeat type is always sent.
        if (type == eStatisticForRepeatType.LevelLoading && VersionChecker.instance.deviceActivationForSwitch3 != "1")
        {
            HayUtil.Debug.Log("AsynSendStatisticDataForRepeat,deviceActivationForSwitch3:" + VersionChecker.instance.deviceActivationForSwitch3);
            return;
        }
        StartCoroutine(_AsynSendStatisticDataForRepeat(type, json_data));
    }

    /// <summary>
    /// Posts one repeatable statistic. The form has the shared device fields, statistic id "0",
    /// type "3", the numeric enum value as repeat_type and the caller's JSON as repeat_value. The
    /// reply is only logged and nothing is stored, so every call sends again.
    /// </summary>
    private IEnumerator _AsynSendStatisticDataForRepeat(eStatisticForRepeatType type, string json_data)
    {
        string statistic_id = ((int)type).ToString();

        WWWForm data_form = new WWWForm();

        // All three forms send the same device fields: unique id, model, channel name, bundle id,
        // advertising id, app version, platform and guest account.
        data_form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);
        data_form.AddField("device_type", SystemInfo.deviceModel);
        data_form.AddField("channel", SdkManagerNew.Instance.GetSdkName());
        data_form.AddField("bundleid", SdkManagerNew.Instance.BundleID);

        data_form.AddField("idfa", SdkManagerNew.Instance.Idfa);
        data_form.AddField("app_version", SdkManagerNew.Instance.AppVersion);
        data_form.AddField("platform", SdkManagerNew.Instance.GetPlatformName());

        // The three sends differ in statistic_type: "1" for device activation, "2" for one-time
        // statistics and "3" for repeat statistics. Only the one-time send puts the enum value in
        // statistic_id; the others send "0".
        data_form.AddField("statistic_id", "0");
        data_form.AddField("statistic_type", "3");

        data_form.AddField("device_id_fga", LoginWnd.GetGuestAccount(false));

        //重复游戏数据统计
        data_form.AddField("repeat_type", ((int)type).ToString());
        data_form.AddField("repeat_value", json_data);

        UnityEngine.Debug.Log("_AsynSendStatisticDataForRepeat,type:" + type + " channel:" + SdkManagerNew.Instance.GetSdkName() + " json_data:" + json_data);

        // Real time since startup is used, so the 28-second limit holds even while gameplay is
        // slowed or paused by Time.timeScale.
        float connectionStartTime = Time.realtimeSinceStartup;
        WWW www = new WWW(VersionChecker.instance.deviceActivation, data_form);
        // An error reported straight after the request is created ends the coroutine through the
        // error handler before any waiting.
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendStatisticDataForRepeatWwwError(www.error);
            yield break;
        }

        bool bIsTimeOut = false;
        // bIsTimeOut is worked out before each one-frame yield, so the loop ends on the first
        // check after 28 seconds have passed, or as soon as the request is done.
        while (!www.isDone && !bIsTimeOut)
        {
            bIsTimeOut = (Time.realtimeSinceStartup - connectionStartTime) > mMaxConnectionTimeOut;

            yield return null;
        }

        // An error takes priority over both success and timeout. An errored reply never reaches
        // the callback.
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendStatisticDataForRepeatWwwError(www.error);
            yield break;
        }

        if (!bIsTimeOut)
        {
            // Only a completed, error-free request within the limit reaches the callback, which
            // logs the reply under the type name.
            ExeAsynSendStatisticDataForRepeatCallbackWWW(www, type.ToString());
        }
        else
        {
            OnAsynSendStatisticDataForRepeatWwwTimeOut();
            yield break;
        }

        www.Dispose();
        yield return new AsyncOperation();
    }

    void OnAsynSendStatisticDataForRepeatWwwError(string wwwError)
    {
        HayUtil.Debug.Log("OnAsynSendStatisticDataForRepeatWwwError,wwwError:" + wwwError);
    }

    void OnAsynSendStatisticDataForRepeatWwwTimeOut()
    {
        HayUtil.Debug.Log("OnAsynSendStatisticDataForRepeatWwwTimeOut");
    }

    void ExeAsynSendStatisticDataForRepeatCallbackWWW(WWW www, string key)
    {
        // The body is decoded as UTF-8 only to be logged.
        string back_result = System.Text.Encoding.UTF8.GetString(www.bytes);
        HayUtil.Debug.Log("ExeAsynSendStatisticDataForRepeatCallbackWWW:" + back_result + " key:" + key);
    }

    /** 注意 支持iOS9 http的访问请求，及允许GET POST 重复异步请求
     */
    public void AsynSendStatisticData(eSendStatisticDataType type)
    {
        // The key is the enum member's name. Its presence in PlayerPrefs means the server already
        // acknowledged this statistic, so it is not sent again. A failed or timed-out send sets
        // nothing, so a later call tries again.
        string key = type.ToString();

        if (!PlayerPrefs.HasKey(key))
        {
            StartCoroutine(_AsynSendStatisticData(type));

            UnityEngine.Debug.Log("AsynSendStatisticData");
        }
        else
        {
            UnityEngine.Debug.Log("AsynSendStatisticData,PlayerPrefs.HasKey(key) == true");
        }
    }

    /// <summary>
    /// Posts a one-time statistic with the enum's integer value as statistic_id and type "2". The
    /// handling of errors, the timeout and disposal is the same as in the repeat send.
    /// </summary>
    private IEnumerator _AsynSendStatisticData(eSendStatisticDataType type)
    {
        string statistic_id = ((int)type).ToString();

        WWWForm data_form = new WWWForm();

        data_form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);
        data_form.AddField("device_type", SystemInfo.deviceModel);
        data_form.AddField("channel", SdkManagerNew.Instance.GetSdkName());
        data_form.AddField("bundleid", SdkManagerNew.Instance.BundleID);

        data_form.AddField("idfa", SdkManagerNew.Instance.Idfa);
        data_form.AddField("app_version", SdkManagerNew.Instance.AppVersion);
        data_form.AddField("platform", SdkManagerNew.Instance.GetPlatformName());

        data_form.AddField("statistic_id", statistic_id);
        data_form.AddField("statistic_type", "2");

        data_form.AddField("device_id_fga", LoginWnd.GetGuestAccount(false));

        UnityEngine.Debug.Log("_AsynSendStatisticData,statistic_id:" + statistic_id + " channel:" + SdkManagerNew.Instance.GetSdkName());

        float connectionStartTime = Time.realtimeSinceStartup;
        WWW www = new WWW(VersionChecker.instance.deviceActivation, data_form);
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendStatisticDataWwwError(www.error);
            yield break;
        }

        bool bIsTimeOut = false;
        while (!www.isDone && !bIsTimeOut)
        {
            bIsTimeOut = (Time.realtimeSinceStartup - connectionStartTime) > mMaxConnectionTimeOut;

            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendStatisticDataWwwError(www.error);
            yield break;
        }

        if (!bIsTimeOut)
        {
            ExeAsynSendStatisticDataCallbackWWW(www, type.ToString());
        }
        else
        {
            OnAsynSendStatisticDataWwwTimeOut();
            yield break;
        }

        www.Dispose();
        yield return new AsyncOperation();
    }

    void OnAsynSendStatisticDataWwwError(string wwwError)
    {
        HayUtil.Debug.Log("OnAsynSendStatisticDataWwwError,wwwError:" + wwwError);
    }

    void OnAsynSendStatisticDataWwwTimeOut()
    {
        HayUtil.Debug.Log("OnAsynSendStatisticDataWwwTimeOut");
    }

    /// <summary>
    /// Marks the statistic as sent only when the reply parses to a dictionary whose "status" value
    /// has the text form "1". An empty body returns early without marking. A body that is not valid
    /// JSON makes JsonMapper throw, so the key is not saved.
    /// </summary>
    void ExeAsynSendStatisticDataCallbackWWW(WWW www, string key)
    {
        string back_result = System.Text.Encoding.UTF8.GetString(www.bytes);
        HayUtil.Debug.Log("ExeAsynSendStatisticDataCallbackWWW:" + back_result + " key:" + key);
        if (string.IsNullOrEmpty(back_result))
            return;
        Dictionary<string, object> back_dict = null;

        back_dict = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(back_result);
        if (back_dict != null && back_dict.ContainsKey("status") && back_dict["status"].ToString() == "1")
        {
            // This writes the same key that AsynSendStatisticData checks. Save writes PlayerPrefs
            // to disk right away, so the mark is kept even if the app stops soon after.
            PlayerPrefs.SetString(key, "1");
            PlayerPrefs.Save();
        }
    }

    #region Http&Https访问检测

    /// <summary>
    /// Waits 0.1 seconds, then posts the device activation form with statistic id "0" and type "1".
    /// The reply is only logged and no key is stored, so each call to ExecSendDeviceActivationInfo
    /// that passes its checks sends again.
    /// </summary>
    private IEnumerator AsynSendDeviceActivationInfo()
    {
        yield return new WaitForSeconds(0.1f);

        WWWForm data_form = new WWWForm();

        data_form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);
        data_form.AddField("device_type", SystemInfo.deviceModel);
        data_form.AddField("channel", SdkManagerNew.Instance.GetSdkName());
        data_form.AddField("bundleid", SdkManagerNew.Instance.BundleID);

        data_form.AddField("idfa", SdkManagerNew.Instance.Idfa);
        data_form.AddField("app_version", SdkManagerNew.Instance.AppVersion);
        data_form.AddField("platform", SdkManagerNew.Instance.GetPlatformName());

        data_form.AddField("statistic_id", "0");
        data_form.AddField("statistic_type", "1");

        data_form.AddField("device_id_fga", LoginWnd.GetGuestAccount(false));


        float connectionStartTime = Time.realtimeSinceStartup;
        WWW www = new WWW(VersionChecker.instance.deviceActivation, data_form);
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendDeviceActivationInfoWwwError(www.error);
            yield break;
        }

        bool bIsTimeOut = false;
        while (!www.isDone && !bIsTimeOut)
        {
            bIsTimeOut = (Time.realtimeSinceStartup - connectionStartTime) > mMaxConnectionTimeOut;

            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSendDeviceActivationInfoWwwError(www.error);
            yield break;
        }

        // As in the statistic sends, only an error-free request that finished within the limit
        // reaches the logging callback and then Dispose.
        if (!bIsTimeOut)
        {
            ExeSendDeviceActivationInfoCallbackWWW(www);
        }
        else
        {
            OnAsynSendDeviceActivationInfoWwwTimeOut();
            yield break;
        }
        www.Dispose();
        yield return new AsyncOperation();
    }

    void OnAsynSendDeviceActivationInfoWwwError(string wwwError)
    {
        HayUtil.Debug.Log("OnAsynSendDeviceActivationInfoWwwError,wwwError:" + wwwError);
    }

    void OnAsynSendDeviceActivationInfoWwwTimeOut()
    {
        HayUtil.Debug.Log("OnAsynSendDeviceActivationInfoWwwTimeOut");
    }

    void ExeSendDeviceActivationInfoCallbackWWW(WWW www)
    {
        // The activation reply is decoded as UTF-8 and logged; nothing is parsed or kept.
        string back_result = System.Text.Encoding.UTF8.GetString(www.bytes);
        HayUtil.Debug.Log("ExeSendDeviceActivationInfoCallbackWWW:" + back_result);
    }

    #endregion
}
