/*
 * Runs the game's top-level lifecycle as a state machine that MainLoop polls: MainLoop reads one
 * static current state and runs that state's handler. The handlers, the fetch callbacks and public
 * calls such as EnterSpace or SwitchMainState move the state forward. Startup goes INITBEGIN, an
 * optional group fetch and version check, a resource check, then GAMESTART, which does the system
 * setup inline and jumps to the system-init enter state. A transition requested through
 * SwitchMainState goes main state, then its exit state, then the target's enter state, then the
 * target main state, one step per MainLoop call. The machine's state lives in static fields, and
 * the lazily built singleton owns the GameObject that carries the helper component.
 */
using System;
using HayUtil;
using LitJson;
using UnityEngine;
using UnityEngine.Profiling;

/// <summary>
/// Created only through Instance, which also builds SystemChiefDispatcher and the helper component,
/// so the per-instance request flags below belong to that one object.
/// </summary>
public class cGameChiefDispatcher
{
	/// <summary>
	/// Set when the group fetch is issued, so CheckGroup, which is polled on every MainLoop call in
	/// GROUPCHECK, sends one request; HandleGroupFetchFailed clears it so the fetch can be retried.
	/// </summary>
	private bool mbCheckGroupFlag;

	/// <summary>
	/// Set when the version fetch is issued; HandleGroupFetchFailed and HandleVersionFetchFailed
	/// both clear it, so either retry path sends a fresh version request.
	/// </summary>
	private bool mbCheckVersionFlag;

	/// <summary>
	/// Set once PreCheckAndUpdate starts the helper's resource check; nothing in this class clears
	/// it, so RESCHECK starts that work once per instance.
	/// </summary>
	private bool mbResCheckAndUpdateFlag;

	private bool InnerPackageProgressIsStart;

	/// <summary>
	/// Armed by ExtensionPackageProgressStateEnter and cleared by the update once the local package
	/// check is ready, so EnterGame is called once per entry into that state.
	/// </summary>
	private bool ExtensionPackageProgressIsStart;

	/// <summary>
	/// GameObject made by Instance; it carries the helper component and, after SysInitEnter, a Main
	/// component, and MainRoot returns it.
	/// </summary>
	public GameObject SystemChiefDispatcher;

	/// <summary>
	/// Set to true by GameStart.
	/// </summary>
	public static bool GameIsStarted;

	/// <summary>
	/// Cleared by GameStart and by ChallengeModeExit.
	/// </summary>
	public static bool ChallengeEnterProcessIsRuning;

	/// <summary>
	/// Space id of the level being loaded or played. It starts at int.MinValue and is written by
	/// EnterMainCity, EnterChallenge and EnterTower before they request a loading state, because
	/// the loading enter handlers read it.
	/// </summary>
	public static int mSpaceDataID = int.MinValue;

	/// <summary>
	/// Written by EnterChallenge and read through Mode.
	/// </summary>
	public static cGameChiefDispatcher.ChallengeMode mChallengeMode;

	/// <summary>
	/// Success value passed to the accepted EnterChallengeSellte call.
	/// </summary>
	public static bool mChallengeSellteSuccessFlag;

	/// <summary>
	/// True while a settlement is under way. StartSellte and EnterChallengeSellte set it;
	/// EnterSpace, ChallengeModeEnter and ChallengeSettleExit clear it, and IsSellte can write it
	/// directly.
	/// </summary>
	public static bool mChallengeSellteIsProcessing;

	public static cGameChiefDispatcher.ChallengeSellteMode mSellteMode;

	/// <summary>
	/// Counts accepted settlement commands in the current challenge. EnterChallenge resets it to 0,
	/// and EnterChallengeSellte accepts a command only while it is 0, so a second command in the
	/// same level is logged and ignored.
	/// </summary>
	public static int EnterChallengeSellteCount;

	/// <summary>
	/// Base delay in seconds, added once when EnterChallengeSellte stores the delay and again in
	/// SellteDelayTime.
	/// </summary>
	public static float mChallengeSellteDelayDefaultTimeLenght = 1.5f;

	/// <summary>
	/// Holds 2 until the first accepted settlement; then it becomes ChallengeSellteDelayTime() plus
	/// the 1.5 default, which is 0 + 1.5 = 1.5.
	/// </summary>
	public static float mChallengeSellteDelayTimeLenght = 2f;

	/// <summary>
	/// Keeps an enter handler to one run per entry. EXIT_StateFinished clears it on arriving at the
	/// next enter state, and GAMESTART clears it directly because it bypasses that call.
	/// </summary>
	private static bool StateEnterOnceFlag;

	/// <summary>
	/// Keeps an exit handler to one run per exit. ENTER_StateFinished clears it when a main state
	/// is reached, and GAMESTART clears it directly.
	/// </summary>
	private static bool StateExitOnceFlag;

	/// <summary>
	/// State polled by MainLoop; it starts as NOTREADY, which does nothing, until PreResCheck or
	/// InitGameSystem sets it.
	/// </summary>
	private static cGameChiefDispatcher.MainState mCurrentUsedState;

	// The state the main loop last logged (each state is logged once as the loop enters it).
	private cGameChiefDispatcher.MainState mLoggedState;

	/// <summary>
	/// Last steady state reached, set by ENTER_StateFinished, PreResCheck and InitGameSystem.
	/// SwitchMainState refuses every request while it is NOTREADY and sends the machine toward
	/// EXITGAMESTATE when it equals GAMEEND.
	/// </summary>
	private static cGameChiefDispatcher.MainState mNextMainState;

	/// <summary>
	/// Enter state to jump to when the armed exit state finishes; SwitchMainState writes it and
	/// EXIT_StateFinished consumes it.
	/// </summary>
	private static cGameChiefDispatcher.MainState mNextState;

	/// <summary>
	/// Helper component that runs the asynchronous processes; it stays null until Instance first
	/// builds the singleton.
	/// </summary>
	private static GameChiefDispatcherHelper mGameChiefDispatcherHelper;

	private static cGameChiefDispatcher _mInstance;

	/// <summary>
	/// Denominator shown by both startup step indicator texts.
	/// </summary>
	public static readonly int SystemStartUpTotalStep = 42;

	/// <summary>
	/// Numerator shown by both startup step indicator texts.
	/// </summary>
	public static int SystemStartUpStepIndicator;

	/// <summary>
	/// Index into LoadDots; LoadDotsText advances it before reading, and ResetLoadDot sets it back
	/// to 0.
	/// </summary>
	public static int LoadDotsIndicator;

	/// <summary>
	/// Seven frames of a loading animation: a single space, then one to six dots.
	/// </summary>
	private static readonly string[] LoadDots = new string[]
	{
		" ",
		".",
		"..",
		"...",
		"....",
		".....",
		"......"
	};

	/// <summary>
	/// Lost-focus time, reset to 0 by GameStart and TerminateClientLostFocusProcess.
	/// </summary>
	public static float ClientLostFocusTimeLenght;

	/// <summary>
	/// Lost-focus flag, cleared by GameStart and TerminateClientLostFocusProcess.
	/// </summary>
	public static bool ClientLostFocusFlag;

	public static int SpaceDataID
	{
		get
		{
			return cGameChiefDispatcher.mSpaceDataID;
		}
	}

	/// <summary>
	/// Returns the same field as SpaceDataID.
	/// </summary>
	public static int MapID
	{
		get
		{
			return cGameChiefDispatcher.mSpaceDataID;
		}
	}

	public static cGameChiefDispatcher.ChallengeMode Mode
	{
		get
		{
			return cGameChiefDispatcher.mChallengeMode;
		}
	}

	public static bool ChallengeSellteIsSuccess
	{
		get
		{
			return cGameChiefDispatcher.mChallengeSellteSuccessFlag;
		}
	}

	public static bool IsSellte
	{
		get
		{
			return cGameChiefDispatcher.mChallengeSellteIsProcessing;
		}
		// Writes the settlement-processing flag directly, bypassing the count check in
		// EnterChallengeSellte.
		set
		{
			cGameChiefDispatcher.mChallengeSellteIsProcessing = value;
		}
	}

	public static cGameChiefDispatcher.ChallengeSellteMode SelleteMode
	{
		get
		{
			return cGameChiefDispatcher.mSellteMode;
		}
	}

	/// <summary>
	/// Total settlement delay: the stored delay plus the default again. Before any settlement this
	/// is 2 + 1.5 = 3.5; after one, the stored value is 1.5, so the sum is 1.5 + 1.5 = 3.0.
	/// </summary>
	public static float SellteDelayTime
	{
		get
		{
			return cGameChiefDispatcher.mChallengeSellteDelayTimeLenght + cGameChiefDispatcher.mChallengeSellteDelayDefaultTimeLenght;
		}
	}

	/// <summary>
	/// Runs one case per call. Most enter cases run their handler once and call ENTER_StateFinished
	/// to step to the main state. Main-state cases run a per-iteration update. Most exit cases run
	/// their handler once and call EXIT_StateFinished to jump to the enter state that
	/// SwitchMainState queued.
	/// </summary>
	public void MainLoop()
	{
		if (cGameChiefDispatcher.mCurrentUsedState != this.mLoggedState)
		{
			this.mLoggedState = cGameChiefDispatcher.mCurrentUsedState;
			UnityEngine.Debug.Log("cGameChiefDispatcher,State:" + this.mLoggedState);
		}
		switch (cGameChiefDispatcher.mCurrentUsedState)
		{
		case cGameChiefDispatcher.MainState.NOTREADY:
			break;
		case cGameChiefDispatcher.MainState.INITBEGIN:
			this.InitStart();
			break;
		case cGameChiefDispatcher.MainState.GROUPCHECK:
			this.CheckGroup();
			break;
		case cGameChiefDispatcher.MainState.VERCHECK:
			// With no version-check address, the version and resource checks are skipped and
			// startup goes straight to GAMESTART through InitGameSystem.
			if (string.IsNullOrEmpty(DynUrlParser.instance.httpVersionCheckAddress))
			{
				cGameChiefDispatcher.Instance.InitGameSystem();
			}
			else
			{
				this.CheckVersion();
			}
			break;
		case cGameChiefDispatcher.MainState.RESCHECK:
			this.PreCheckAndUpdate();
			break;
		// Does the whole system setup in one call. It runs the server-info enter work and the
		// data-update exit work inline instead of visiting those states, then jumps to
		// SYSINITENTER. Both once-flags are cleared first because this jump bypasses
		// ENTER_StateFinished and EXIT_StateFinished, which normally reset them.
		case cGameChiefDispatcher.MainState.GAMESTART:
			cGameChiefDispatcher.StateEnterOnceFlag = false;
			cGameChiefDispatcher.StateExitOnceFlag = false;
			this.GameStart();
			this.SyncServerInfoStateEnter();
			this.DataUpdataStateExit();
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.SYSINITENTER;
			break;
		case cGameChiefDispatcher.MainState.SYNCSERVERINFOSTATEENTER:
			// Pattern used by most enter cases below: the flag limits the handler to one run per
			// entry, then ENTER_StateFinished steps, for example, 9999 to SYNCSERVERINFOSTATE at
			// 10000.
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.SyncServerInfoStateEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.SYNCSERVERINFOSTATE:
			// The update requests DATAUPDATASTATE at once, so this state lasts one MainLoop call
			// before its exit step.
			this.SyncServerInfoStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.SYNCSERVERINFOSTATEEXIT:
			// Pattern used by most exit cases below: handler once, then EXIT_StateFinished jumps
			// from 10001 to the queued enter state, here 10099 (DATAUPDATAENTER).
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.SyncServerInfoStateExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.DATAUPDATAENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.DataUpdataStateEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.DATAUPDATASTATE:
			// The update is empty, as for most main states below, so leaving this state needs a
			// SwitchMainState call made outside MainLoop.
			this.DataUpdataStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.DATAUPDATAEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.DataUpdataStateExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.INNERPACKAGEPROGRESSENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.InnerPackageProgressStateEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.INNERPACKAGEPROGRESSSTATE:
			this.InnerPackageProgressStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.INNERPACKAGEPROGRESSEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.InnerPackageProgressStateExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXTENSIONPACKAGEPROGRESSENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ExtensionPackageProgressStateEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXTENSIONPACKAGEPROGRESSSTATE:
			this.ExtensionPackageProgressStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.EXTENSIONPACKAGEPROGRESSEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ExtensionPackageProgressStateExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.SYSINITENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.SysInitEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.SYSINITSTATE:
			this.SysInitStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.SYSINITEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.SysInitExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.LOGOMOVIEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.LogoMovieEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.LOGOMOVIESTATE:
			this.LogoMovieStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.LOGOMOVIEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.LogoMovieExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.SYSTEMDATALOADINGSTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.SystemDataLoadingEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.SYSTEMDATALOADINGSTATE:
			this.SystemDataLoadingStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.SYSTEMDATALOADINGSTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.SystemDataLoadingExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.LOGINSTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.LoginEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.LOGINSTATE:
			this.LoginStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.LOGINSTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.LoginExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINTILTEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.MainTitleEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINTILTESTATE:
			this.MainTitleStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.MAINTILTEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.MainTitleExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYLOADINGENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.MainCityLoadingEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYLOADINGSTATE:
			this.MainCityLoadingStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYLOADINGEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.MainCityLoadingExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.MainCityEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYSTATE:
			this.MainCityStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.MAINCITYEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.MainCityExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODELOADINGSTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.TowerModeLoadingEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODELOADINGSTATE:
			this.TowerModeLoadingStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODELOADINGSTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.TowerModeLoadingExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODESTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.TowerModeEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODESTATE:
			this.TowerModeStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.TOWERMODESTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.TowerModeExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODELOADINGSTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ExploreModeLoadingEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODELOADINGSTATE:
			this.ExploreModeLoadingStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODELOADINGSTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ExploreModeLoadingExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODESTATEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ExploreModeEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODESTATE:
			this.ExploreModeStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.EXPLOREMODESTATEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ExploreModeExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODELOADINGENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ChallengeModeLoadingEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODELOADINGSTATE:
			this.ChallengeModeLoadingStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODELOADINGEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ChallengeModeLoadingExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ChallengeModeEnter();
			}
			// This enter case never calls ENTER_StateFinished, so the state stays at
			// CHALLENGEMODEENTER until ENTER_StateFinished is called; ChallengeModeEnter hands the
			// work to the helper's enter process.
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODESTATE:
			this.ChallengeModeStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGEMODEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ChallengeModeExit();
			}
			// This exit case does not call EXIT_StateFinished, so the jump to the queued enter
			// state waits until it is called; ChallengeModeExit starts the helper's exit process.
			break;
		case cGameChiefDispatcher.MainState.CHALLENGESETTLEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ChallengeSettleEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE:
			this.ChallengeSettleStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.CHALLENGESETTLEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ChallengeSettleExit();
			}
			this.EXIT_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXITTOMAINTITLEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.ExitToMainTitleEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXITTOMAINTITLESTATE:
			this.ExitToMainTitleStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.EXITTOMAINTITLEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.ExitToMainTitleExit();
			}
			this.EXIT_StateFinished();
			break;
		// No handler runs on the exit-game path; the enter case only steps to EXITGAMESTATE, which
		// does nothing.
		case cGameChiefDispatcher.MainState.EXITGAMEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.EXITGAMESTATE:
			break;
		case cGameChiefDispatcher.MainState.EXITGAMEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
			}
			// Goes straight to GAMEEND instead of calling EXIT_StateFinished, so any queued enter
			// state is not used.
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GAMEEND;
			break;
		case cGameChiefDispatcher.MainState.ANALYSISMODEENTER:
			if (!cGameChiefDispatcher.StateEnterOnceFlag)
			{
				cGameChiefDispatcher.StateEnterOnceFlag = true;
				this.AnalysisModeEnter();
			}
			this.ENTER_StateFinished();
			break;
		case cGameChiefDispatcher.MainState.ANALYSISMODE:
			this.AnalysisModeStateUpdate();
			break;
		case cGameChiefDispatcher.MainState.ANALYSISMODEEXIT:
			if (!cGameChiefDispatcher.StateExitOnceFlag)
			{
				cGameChiefDispatcher.StateExitOnceFlag = true;
				this.AnalysisModeExit();
			}
			// Like the exit-game exit, this moves to GAMEEND directly rather than to a queued
			// state.
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GAMEEND;
			break;
		// GAMEEND does nothing inside the loop; GameEnd, which quits the application, is a
		// separate public call.
		case cGameChiefDispatcher.MainState.GAMEEND:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Starts the startup path at INITBEGIN and moves mNextMainState off NOTREADY. SwitchMainState
	/// still refuses requests while the current value does not end in 0, as with INITBEGIN through
	/// RESCHECK.
	/// </summary>
	public void PreResCheck()
	{
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.INITBEGIN;
		cGameChiefDispatcher.mNextMainState = cGameChiefDispatcher.MainState.INITBEGIN;
	}

	/// <summary>
	/// Runs for one MainLoop call in INITBEGIN. It prepares render quality, resources and windows
	/// and shows the logo window, then picks GROUPCHECK when OnlyDisplayOutNetServer is set, or
	/// GAMESTART otherwise, which skips the group, version and resource checks.
	/// </summary>
	private void InitStart()
	{
		RenderQualityManager.PreSetRenderQuality();
		ResourceMoudle.Instance.Init();
		AllWndInstance.Init();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGO2);
		AllWndInstance.Instance.LogoWndInstance.StartNewLoading();
		if (PublishVersion.OnlyDisplayOutNetServer)
		{
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GROUPCHECK;
		}
		else
		{
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GAMESTART;
		}
	}

	/// <summary>
	/// Polled on every MainLoop call in GROUPCHECK; the flag turns it into a single fetch whose
	/// result arrives in OnCheckGroupFinished.
	/// </summary>
	private void CheckGroup()
	{
		if (!this.mbCheckGroupFlag)
		{
			this.mbCheckGroupFlag = true;
			AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.LoadGroupXML);
			DynUrlParser.instance.FetchGroup(new UIEventListener.VoidDelegate(this.OnCheckGroupFinished));
		}
	}

	/// <summary>
	/// Callback for the group fetch. Any non-null ErrorMsg counts as failure and opens a message
	/// box whose two buttons both retry from GROUPCHECK; otherwise the machine moves on to
	/// VERCHECK.
	/// </summary>
	private void OnCheckGroupFinished(GameObject go)
	{
		string errorMsg = DynUrlParser.instance.ErrorMsg;
		UnityEngine.Debug.Log("OnCheckGroupFinished,errorinfo:" + errorMsg);
		if (errorMsg != null)
		{
			UICommon.ShowMessageBox(TextInScript.GetVersionFail, new UIDelegate.Dele(this.HandleGroupFetchFailed), new UIDelegate.Dele(this.HandleGroupFetchFailed), false, 1);
		}
		else
		{
			cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.VERCHECK;
		}
	}

	/// <summary>
	/// Retry path back to GROUPCHECK. Both request flags are cleared so the group fetch and the
	/// version check after it are sent again.
	/// </summary>
	private void HandleGroupFetchFailed()
	{
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GROUPCHECK;
		this.mbCheckGroupFlag = false;
		this.mbCheckVersionFlag = false;
	}

	private void CheckVersion()
	{
		if (!this.mbCheckVersionFlag)
		{
			this.mbCheckVersionFlag = true;
			AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.LoadVerCheckXML);
			VersionChecker.instance.FetchVersion(new UIEventListener.VoidDelegate(this.OnCheckVersionResult));
		}
	}

	/// <summary>
	/// Callback for the version fetch. On error the box offers a return to GROUPCHECK or a retry of
	/// VERCHECK. When a package update is needed, RESCHECK is entered only after ProcessUpdate
	/// calls back; otherwise it is entered now.
	/// </summary>
	private void OnCheckVersionResult(GameObject go)
	{
		string errorMsg = VersionChecker.instance.ErrorMsg;
		UnityEngine.Debug.Log("OnCheckVersionResult,errorinfo:" + errorMsg);
		if (errorMsg != null)
		{
			UICommon.ShowMessageBox(TextInScript.GetCheckVersionResultFail, new UIDelegate.Dele(this.HandleGroupFetchFailed), new UIDelegate.Dele(this.HandleVersionFetchFailed), false, 1);
		}
		else if (VersionChecker.instance.needToUpdatePkg)
		{
			VersionChecker.instance.ProcessUpdate(new UIEventListener.VoidDelegate(this.OnCheckVersionDone));
		}
		else
		{
			this.OnCheckVersionDone(null);
		}
		// These two sends follow all three branches, the error branch included, so each retried
		// version callback sends them again.
		cGameChiefDispatcher.mGameChiefDispatcherHelper.ExecSendDeviceActivationInfo();
		cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.Startup);
	}

	/// <summary>
	/// Retries only the version check and keeps the group result.
	/// </summary>
	private void HandleVersionFetchFailed()
	{
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.VERCHECK;
		this.mbCheckVersionFlag = false;
	}

	private void OnCheckVersionDone(GameObject go)
	{
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.RESCHECK;
	}

	/// <summary>
	/// Polled in RESCHECK; it starts the helper's resource check once. Nothing in this case leaves
	/// RESCHECK, so the state changes only when another call, for example InitGameSystem, sets it.
	/// </summary>
	private void PreCheckAndUpdate()
	{
		if (!this.mbResCheckAndUpdateFlag)
		{
			this.mbResCheckAndUpdateFlag = true;
			AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.Downloading);
			cGameChiefDispatcher.mGameChiefDispatcherHelper.StartAsyncResCheckAndUpdate();
		}
	}

	/// <summary>
	/// Sends a statistic through the helper only when OnlyDisplayOutNetServer is set, a device
	/// activation value is present and the helper exists; otherwise it returns without sending.
	/// </summary>
	public void SendStatisticData(eSendStatisticDataType type)
	{
		if (!PublishVersion.OnlyDisplayOutNetServer)
		{
			return;
		}
		if (string.IsNullOrEmpty(VersionChecker.instance.deviceActivation))
		{
			return;
		}
		if (cGameChiefDispatcher.mGameChiefDispatcherHelper != null)
		{
			cGameChiefDispatcher.mGameChiefDispatcherHelper.AsynSendStatisticData(type);
		}
	}

	/// <summary>
	/// Same three gates as SendStatisticData, with a JSON payload; MainCityEnter uses it to report
	/// level loading time.
	/// </summary>
	public void SendStatisticDataForRepeat(eStatisticForRepeatType type, string json_data)
	{
		if (!PublishVersion.OnlyDisplayOutNetServer)
		{
			return;
		}
		if (string.IsNullOrEmpty(VersionChecker.instance.deviceActivation))
		{
			return;
		}
		if (cGameChiefDispatcher.mGameChiefDispatcherHelper != null)
		{
			cGameChiefDispatcher.mGameChiefDispatcherHelper.AsynSendStatisticDataForRepeat(type, json_data);
		}
	}

	/// <summary>
	/// One-time setup run from GAMESTART. It resets the static lost-focus and challenge flags,
	/// logging, load dots, layer masks, screen and rotation settings, time scale, and the object
	/// pools and dispatchers, then shows the logo window with the step text, for example "(3|42)"
	/// at step 3.
	/// </summary>
	private void GameStart()
	{
		BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
		BuglyAgent.EnableExceptionHandler();
		cGameChiefDispatcher.GameIsStarted = true;
		cGameChiefDispatcher.ClientLostFocusFlag = false;
		cGameChiefDispatcher.ClientLostFocusTimeLenght = 0f;
		cGameChiefDispatcher.ChallengeEnterProcessIsRuning = false;
		SystemLogModule.InitSystemLogger();
		cGameChiefDispatcher.ResetLoadDot();
		if (PublishVersion.IsDebugBuild)
		{
			Profiler.enabled = true;
		}
		UnityLayerAndTags.InitLayerMask();
		// -1 is Unity's SleepTimeout.NeverSleep value, so the device screen does not dim or sleep
		// while the game runs.
		Screen.sleepTimeout = -1;
		// Auto-rotation is allowed only between the two landscape orientations, and only when the
		// SDK check permits it; otherwise the orientation settings are left as they are.
		if (SdkManagerNew.Instance.CheckEnableAutoRotation())
		{
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.orientation = ScreenOrientation.AutoRotation;
			SystemLogModule.ReportLog(string.Empty, "CheckEnableAutoRotation == true", string.Empty);
		}
		else
		{
			SystemLogModule.ReportLog(string.Empty, "CheckEnableAutoRotation == false", string.Empty);
		}
		UnityEngine.Debug.Log(string.Empty);
		HayUtil.Debug.Log(string.Empty);
		Time.timeScale = 1f;
		// Pools, event and time dispatchers and screen input are initialized here, before
		// SysInitEnter adds the Main component.
		GameObjectPoolManager.Instance.Init();
		NGUIGameObjectPoolManager.Instance.Init();
		DummyGameObjectPoolManager.Instance.Init();
		AsynGameObjectPoolManager.Instance.Init();
		PoolManager.Instance.Init();
		SimpleObjectPoolManager.Instance.Init();
		EventDispatcher.Instance.Init();
		TimeDispatcher.Instance.Init();
		ScreenInputManager.Instance.Init();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGO2);
		AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.SystemStart + cGameChiefDispatcher.SystemStartUpStepIndicatorText);
		if (PlayerPrefs.HasKey(PlayerSetCompont.PlayerSetSoundState))
		{
			string @string = PlayerPrefs.GetString(PlayerSetCompont.PlayerSetSoundState);
			if (string.IsNullOrEmpty(@string) || @string == "false")
			{
				SoundManager.MainVolume = 1f;
			}
			else
			{
				SoundManager.MainVolume = 1f;
			}
		}
		else
		{
			SoundManager.MainVolume = 1f;
		}
	}

	/// <summary>
	/// Initializes the main camera, deactivates it and puts it in manual control mode, then
	/// initializes sound. GAMESTART calls it inline, and it is also the SYNCSERVERINFOSTATEENTER
	/// handler; LoginExit turns manual mode off later.
	/// </summary>
	private void SyncServerInfoStateEnter()
	{
		AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.SyncServerInfo);
		cMainCameraManager.Instance.Init();
		cMainCameraManager.Instance.DeactiveMainCamera();
		cMainCameraManager.ManualMainCameraControlMode = true;
		SoundManager.Instance.Init();
	}

	/// <summary>
	/// Lasts one MainLoop call: it immediately asks for DATAUPDATASTATE.
	/// </summary>
	private void SyncServerInfoStateUpdate()
	{
		this.SwitchMainState(cGameChiefDispatcher.MainState.DATAUPDATASTATE);
	}

	private void SyncServerInfoStateExit()
	{
	}

	/// <summary>
	/// Starts the same helper resource check as PreCheckAndUpdate, with its own loading text.
	/// </summary>
	private void DataUpdataStateEnter()
	{
		this.BeginResCheckAndUpdate();
	}

	private void DataUpdataStateUpdate()
	{
	}

	/// <summary>
	/// Scans for outside and extension asset bundles, then initializes Lua and preloads the shader
	/// library. GAMESTART calls it inline before SYSINITENTER.
	/// </summary>
	private void DataUpdataStateExit()
	{
		ResourceModuleAux.SearchOutsideAssetBundleFile();
		ResourceModuleAux.SearchExtensionAssetBundleFile();
		ViLua.Init();
		ResourceMoudle.PreLoadShaderLib();
	}

	private void InnerPackageProgressStateEnter()
	{
	}

	private void InnerPackageProgressStateUpdate()
	{
	}

	private void InnerPackageProgressStateExit()
	{
	}

	/// <summary>
	/// Starts the account extension-package check and arms the flag the update polls.
	/// </summary>
	private void ExtensionPackageProgressStateEnter()
	{
		ExtensionPackageModule.StartCheckAccountExtensionPackageState();
		this.ExtensionPackageProgressIsStart = true;
	}

	/// <summary>
	/// Polled on each MainLoop call. Once the local package check is ready, the flag is cleared
	/// first so EnterGame and the resource-load window happen one time for this entry.
	/// </summary>
	private void ExtensionPackageProgressStateUpdate()
	{
		if (this.ExtensionPackageProgressIsStart && ExtensionPackageModule.LocalExtensionPackageAssetBundleIsCheckReady)
		{
			this.ExtensionPackageProgressIsStart = false;
			AccountClientCellInvoker.EnterGame(Account.Instance);
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		}
	}

	/// <summary>
	/// Loads the UI XML data when the extension-package stage is left.
	/// </summary>
	private void ExtensionPackageProgressStateExit()
	{
		UIDataMgr.InitXMLData();
	}

	private void BeginResCheckAndUpdate()
	{
		AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(TextInScript.BeginResCheckAndUpdate);
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartAsyncResCheckAndUpdate();
	}

	/// <summary>
	/// Resets the load dots, adds a Main component to the dispatcher's GameObject, initializes
	/// audio clips, restarts the logo loading bar and starts the helper's system-init process.
	/// </summary>
	private void SysInitEnter()
	{
		cGameChiefDispatcher.ResetLoadDot();
		Main main = this.SystemChiefDispatcher.AddComponent<Main>();
		main.enabled = true;
		AudioClipManager.Instance.Init();
		AllWndInstance.Instance.LogoWndInstance.StartNewLoading();
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartSystemInitProcess();
	}

	private void SysInitStateUpdate()
	{
	}

	/// <summary>
	/// SwitchPrimaryState is called when leaving the system-init, login, main-title, main-city,
	/// explore, tower and settlement states.
	/// </summary>
	private void SysInitExit()
	{
		cWndManager.Instance.SwitchPrimaryState();
	}

	private void LogoMovieEnter()
	{
	}

	private void LogoMovieStateUpdate()
	{
	}

	private void LogoMovieExit()
	{
	}

	private void SystemDataLoadingEnter()
	{
	}

	private void SystemDataLoadingStateUpdate()
	{
	}

	private void SystemDataLoadingExit()
	{
	}

	/// <summary>
	/// Shows the login and cover windows, hides three dialog-type windows, starts background
	/// loading of hero data and turns on the sandbox camera. LoginExit undoes the loading and
	/// camera parts.
	/// </summary>
	private void LoginEnter()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
		cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd, true);
		cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleTalk, true);
		cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DialogGuide, true);
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COVER);
		HeroEntityRelevantDataCollectManager.StartHeroEntityRelevantDataBackendLoad();
		SanBoxCameraAgent.TurnOnSanBoxCamera();
	}

	private void LoginStateUpdate()
	{
	}

	private void LoginExit()
	{
		// Ends the manual main-camera mode that SyncServerInfoStateEnter turned on.
		cMainCameraManager.ManualMainCameraControlMode = false;
		HeroEntityRelevantDataCollectManager.StopHeroEntityRelevantDataBackendLoad();
		SanBoxCameraAgent.TurnOffSanBoxCamera();
		cWndManager.Instance.SwitchPrimaryState();
	}

	private void MainTitleEnter()
	{
	}

	private void MainTitleStateUpdate()
	{
	}

	private void MainTitleExit()
	{
		cWndManager.Instance.SwitchPrimaryState();
	}

	/// <summary>
	/// Sets up the loading screen for the main city and starts preloading mSpaceDataID, which
	/// EnterMainCity stores before requesting this state. The cover is cleaned unless the move is a
	/// gateway transfer; the login window is destroyed and the item templates are loaded.
	/// </summary>
	private void MainCityLoadingEnter()
	{
		cGameChiefDispatcher.ShowSystemIndicator();
		AllWndInstance.Instance.LoginWndInstance.HideTip();
		ResourceLoadWnd.StartNewLoading();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		SanBoxCameraAgent.TurnOnSanBoxCamera();
		if (!TaskWayGuideMananger.Instance.IsGateWayTransSpace)
		{
			AllWndInstance.Instance.CoverInstance.Clean();
		}
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, true);
		UIItemTempleteFactory.LoadItemTempletes();
		MainCityPreLoadingModule.Instance.StartPreLoad(cGameChiefDispatcher.mSpaceDataID);
	}

	private void MainCityLoadingStateUpdate()
	{
	}

	private void MainCityLoadingExit()
	{
	}

	/// <summary>
	/// Finishes the main-city load. It restores the characters and camera, removes the loading
	/// window and sandbox camera, starts FSM variable sync, notifies the scene that the map has
	/// loaded, plays scene music, loads the level controller, reports the load time, and at the end
	/// turns AI on and reports that the space has loaded.
	/// </summary>
	private void MainCityEnter()
	{
		cCharacterManager.SuspendRefreshLocalPlayerAvatar = false;
		cCharacterManager.DisplayRemoteSlavePlayer = true;
		AllWndInstance.Instance.CoverInstance.Black();
		cMainCameraManager.Instance.RestoreCameraToStandard();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, true);
		SanBoxCameraAgent.TurnOffSanBoxCamera();
		cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.MAINCITYMODE;
		cMainCameraManager.Instance.ResetCamera();
		FsmGlobalVariableSync.Instance.StartSyncData();
		if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
		{
			AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
		}
		GameWorld.Instance.Scene.OnMapResLoadComplete((uint)cGameChiefDispatcher.SpaceDataID);
		if (cCharacterManager.Player != null)
		{
			cCharacterManager.Player.MainControllerState = true;
			LocalPlayerControler.Instance.ResetMainCharacter();
		}
		SoundManager.Instance.StopBG();
		if (SceneBGMusicController.Owner != null)
		{
			SceneBGMusicController bgMusic = SceneBGMusicController.Owner.GetComponent<SceneBGMusicController>();
			if (bgMusic != null)
			{
				bgMusic.PlayMusic();
			}
		}
		if (cCharacterManager.Player != null)
		{
			cCharacterManager.Player.SwitchToMainCityMode();
		}
		// A full garbage collection is forced only when the memory level is LOW.
		if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.LOW)
		{
			GC.Collect();
		}
		// AI stays off through the setup steps below and is switched on near the end by
		// GlobalExecAI = true.
		AIDecisionManager.SetGloabExecAI(false);
		cMainCameraManager.VictoryMovieIsProcess = false;
		FormationManager.ResetMainCityPos();
		cMainCameraManager.EnableMainCameraEquipRiderModeGlobalParameter = false;
		// The controller name comes from GameWorld's SpaceID, so a SpaceID of 1001 loads
		// "LevelController_1001".
		LevelMainLogicModule.LoadLevelController("LevelController_" + GameWorld.Instance.SpaceID);
		CameraControlParameterContainer.EnableBossCameraProcess = false;
		cGameChiefDispatcher.HideSystemIndicator();
		cCharacterManager.ValidPlayerPosition();
		SceneRenderObjectManager.Show();
		InputSystemManager.Show();
		InputSystemManager.Reset();
		cLocalSummonBattleEntityManager.Clean();
		LevelMainLogicModule.LevelStartExecEvent();
		// Load time in tenths of a second, truncated: 3.47 s since the helper's level-start mark
		// gives 34.
		float loadSeconds = Time.realtimeSinceStartup - GameChiefDispatcherHelper.StatisticDataForRepeatForLevelStartTime;
		string text = ((int)(loadSeconds * 10f)).ToString();
		JsonData jsonData = new JsonData();
		jsonData["space_id"] = cGameChiefDispatcher.mSpaceDataID.ToString();
		jsonData["status"] = "2";
		jsonData["time"] = text;
		cGameChiefDispatcher.Instance.SendStatisticDataForRepeat(eStatisticForRepeatType.LevelLoading, jsonData.ToJson());
		if (TaskWayGuideMananger.Instance.IsActive())
		{
			TaskWayGuideMananger.Instance.IsEnterSpace = true;
		}
		// After a gateway transfer the joystick is released as if the pointer were lifted, and the
		// flag is cleared, so the next loading enter cleans the cover again.
		if (TaskWayGuideMananger.Instance.IsGateWayTransSpace)
		{
			JoystickSystem.mJoystick.OnPointerUp(null);
			TaskWayGuideMananger.Instance.IsGateWayTransSpace = false;
		}
		AIDecisionManager.GlobalExecAI = true;
		RemoteSlavePlayerManager.EnterMainCity();
		// SpaceLoadFinish for the local player is sent only after the local setup above has
		// finished.
		PlayerClientCellInvoker.SpaceLoadFinish(Player.LocalPlayer);
		MainCityPreLoadingModule.Instance.StartDelayLoading();
		ResourceMoudle.RunReleaseUnusedAssetProcessInMainCity();
	}

	private void MainCityStateUpdate()
	{
	}

	/// <summary>
	/// Stops delayed loading and the hero data background load, hides input, takes remote players
	/// out of the main city, shows background rendering if it was hidden, destroys the main UI,
	/// stops FSM sync and resets the skill parameters.
	/// </summary>
	private void MainCityExit()
	{
		MainCityPreLoadingModule.Instance.StopDelayLoading();
		HeroEntityRelevantDataCollectManager.StopHeroEntityRelevantDataBackendLoad();
		InputSystemManager.Hide();
		RemoteSlavePlayerManager.ExitMainCity();
		if (BackgroundRenderManager.HidenState)
		{
			BackgroundRenderManager.Show();
		}
		AllWndManagerDAL.Instance.DestoryMainUI();
		cWndManager.Instance.SwitchPrimaryState();
		FsmGlobalVariableSync.Instance.StopSyncData();
		BattleDamageHelper.InitSkillParameter();
	}

	/// <summary>
	/// Explore loading uses the tower preload module with the stored mSpaceDataID.
	/// </summary>
	private void ExploreModeLoadingEnter()
	{
		ResourceLoadWnd.StartNewLoading();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		SanBoxCameraAgent.TurnOnSanBoxCamera();
		TowerPreLoadingModule.Instance.StartPreLoad(cGameChiefDispatcher.mSpaceDataID);
	}

	private void ExploreModeLoadingStateUpdate()
	{
	}

	private void ExploreModeLoadingExit()
	{
	}

	/// <summary>
	/// Removes the loading window and sandbox camera, uses the main-city camera mode, notifies the
	/// scene that the map has loaded and hands control to the player if one exists.
	/// </summary>
	private void ExploreModeEnter()
	{
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, true);
		SanBoxCameraAgent.TurnOffSanBoxCamera();
		cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.MAINCITYMODE;
		GameWorld.Instance.Scene.OnMapResLoadComplete((uint)cGameChiefDispatcher.SpaceDataID);
		if (cCharacterManager.Player != null)
		{
			cCharacterManager.Player.MainControllerState = true;
		}
	}

	private void ExploreModeStateUpdate()
	{
	}

	private void ExploreModeExit()
	{
		cWndManager.Instance.SwitchPrimaryState();
	}

	/// <summary>
	/// Like explore loading, but it also frees item templates before the tower preload starts.
	/// </summary>
	private void TowerModeLoadingEnter()
	{
		ResourceLoadWnd.StartNewLoading();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		SanBoxCameraAgent.TurnOnSanBoxCamera();
		UIItemTempleteFactory.AutoFreeItemTempletes();
		TowerPreLoadingModule.Instance.StartPreLoad(cGameChiefDispatcher.mSpaceDataID);
	}

	private void TowerModeLoadingStateUpdate()
	{
	}

	private void TowerModeLoadingExit()
	{
	}

	/// <summary>
	/// Same steps as ExploreModeEnter, then destroys the battle, monster-tip and dialog windows;
	/// TowerModeExit destroys the same three windows again before switching the primary window
	/// state.
	/// </summary>
	private void TowerModeEnter()
	{
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, true);
		SanBoxCameraAgent.TurnOffSanBoxCamera();
		cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.MAINCITYMODE;
		GameWorld.Instance.Scene.OnMapResLoadComplete((uint)cGameChiefDispatcher.SpaceDataID);
		if (cCharacterManager.Player != null)
		{
			cCharacterManager.Player.MainControllerState = true;
		}
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle, true);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, true);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, true);
	}

	private void TowerModeStateUpdate()
	{
	}

	private void TowerModeExit()
	{
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle, true);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, true);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, true);
		cWndManager.Instance.SwitchPrimaryState();
	}

	/// <summary>
	/// Adds 15% of the loading bar's maximum, which is 15 when the maximum is 100. It closes the
	/// main and item-source child windows, destroys the item-source and login windows, refreshes
	/// the heroes entering battle, frees item templates and preloads the mSpaceDataID stored by
	/// EnterChallenge.
	/// </summary>
	private void ChallengeModeLoadingEnter()
	{
		cGameChiefDispatcher.ShowSystemIndicator();
		ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.15f);
		AllWndInstance.Instance.GetViewController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild(false);
		AllWndInstance.Instance.ItemSourceWndInstance.CloseChild(false);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd, true);
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, true);
		HeroEntityRelevantDataCollectManager.RefreshLocalEnterBattleHeros();
		UIItemTempleteFactory.AutoFreeItemTempletes();
		ChallengePreLoadingModule.Instance.StartPreLoad(cGameChiefDispatcher.mSpaceDataID);
	}

	private void ChallengeModeLoadingStateUpdate()
	{
	}

	private void ChallengeModeLoadingExit()
	{
	}

	/// <summary>
	/// Clears the settlement flag and the UI start flag, then hands the rest of the entry to the
	/// helper's challenge-enter process.
	/// </summary>
	private void ChallengeModeEnter()
	{
		cGameChiefDispatcher.mChallengeSellteIsProcessing = false;
		SceneLogicObjectManager.UIStartProcess = false;
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartChallengeModeEnterProcess();
		cGameChiefDispatcher.HideSystemIndicator();
	}

	private void ChallengeModeStateUpdate()
	{
	}

	/// <summary>
	/// Clears the enter-process flag and hides input before starting the helper's exit process.
	/// </summary>
	private void ChallengeModeExit()
	{
		cGameChiefDispatcher.ChallengeEnterProcessIsRuning = false;
		InputSystemManager.Hide();
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartChallengeModeExitProcess();
	}

	private void ChallengeSettleEnter()
	{
	}

	private void ChallengeSettleStateUpdate()
	{
	}

	/// <summary>
	/// Clears the settlement flag, returns to the parent window, switches the primary window state,
	/// stops the victory camera and shows the head bars again.
	/// </summary>
	private void ChallengeSettleExit()
	{
		cGameChiefDispatcher.mChallengeSellteIsProcessing = false;
		cWndManager.Instance.OutCallReturnParentWnd();
		cWndManager.Instance.SwitchPrimaryState();
		cMainCameraManager.Instance.StopCameraVictory();
		AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
	}

	/// <summary>
	/// ExitToMainTitleExit stops what this starts.
	/// </summary>
	private void ExitToMainTitleEnter()
	{
		ExitGameToLogin.StartExitToMainTitle();
	}

	private void ExitToMainTitleStateUpdate()
	{
	}

	private void ExitToMainTitleExit()
	{
		ExitGameToLogin.StopExitToMainTitle();
	}

	private void ExitGameEnter()
	{
	}

	private void ExitGameStateUpdate()
	{
	}

	private void ExitGameExit()
	{
	}

	/// <summary>
	/// Quits through Application.Quit, which has no effect in the Unity editor.
	/// </summary>
	public void GameEnd()
	{
		Application.Quit();
	}

	private void AnalysisModeEnter()
	{
	}

	private void AnalysisModeStateUpdate()
	{
	}

	private void AnalysisModeExit()
	{
	}

	/// <summary>
	/// Clears UI data and pages, resets the extension-package state, reduces the windows to the
	/// login window and requests EXITTOMAINTITLESTATE. SwitchMainState only arms the current exit,
	/// so the exit handler and ExitToMainTitleEnter run on later MainLoop calls, after
	/// DisconnectAll. If the request is refused, the other steps still run.
	/// </summary>
	public void ExitGameToMainTitle()
	{
		UIDataMgr.Ins.Clean();
		PageTurnMgr.CurPage.Clear();
		ExtensionPackageModule.ResetExtensionPackState();
		cWndManager.Instance.OutCallDestoryToLoginWnd();
		this.SwitchMainState(cGameChiefDispatcher.MainState.EXITTOMAINTITLESTATE);
		GameApplication.Instance.DisconnectAll();
		if (AllWndInstance.Instance.RolesHeadBarManagerController != null)
		{
			AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);
		}
	}

	public void Pause()
	{
	}

	public void Resume()
	{
	}

	/// <summary>
	/// Common entry for a level change. It resets per-level skill, buff, summon, condition, input
	/// and sound state, shows the loading window with the sandbox camera, destroys the scene root,
	/// then passes the id to EnterMainCity or EnterChallenge.
	/// </summary>
	public void EnterSpace(bool bMainCity, int _spaceDataID, cGameChiefDispatcher.OnLoadMapResComplete cb)
	{
		SkillSyncDataUnitManager.ResetSkillSyncDataUnitManager();
		PassiveSkillHandlerManager.ResetLevelStartTimeMark();
		OnlineModeControlParameter.InitControlParameter();
		cCharacterManager.ResetSummonMonsterIDPool();
		cCharacterManager.ResetLevelBuffMonsterIDPool();
		cGameChiefDispatcher.mChallengeSellteIsProcessing = false;
		MovieControllerModule.UnloadMovieController();
		CharacterConfigDefine.ResetSkillDistanceFactor();
		cCharacterManager.ResetBattleEntity();
		BuffControllerContext.CleanBuffShareData();
		SkillControllerContext.CleanSkillShareData();
		CommonShareDataModule.Clean();
		ManualAutoPlayModuleManager.HeroMasterExecReGroupAction = false;
		SkillEffectAreaBoundManager.ResetBoundAreas();
		LevelConditionManager.ResetLevelCondition();
		SkillControllerContextManager.EnableSkillShakeCameraAction = true;
		InputSystemManager.Reset();
		SoundManager.Instance.MuteBG(false);
		SkillControllerContext.SkillMuteBGMusicCount = 0;
		ManualAutoPlayModuleManager.NavActionIsActived = true;
		cMainCameraManager.Instance.DeactiveMainCamera();
		ResourceLoadWnd.StartNewLoading();
		JoystickSystem.SetJoystickActive(false);
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		SanBoxCameraAgent.TurnOnSanBoxCamera();
		// The cover is kept during a gateway transfer and cleaned otherwise.
		if (!TaskWayGuideMananger.Instance.IsGateWayTransSpace)
		{
			AllWndInstance.Instance.CoverInstance.Clean();
		}
		SceneRenderObjectManager.DestorySceneRoot();
		ResourceMoudle.ReleaseUnusedAssetProcessInBattleLevelActionIsExecuted = false;
		if (bMainCity)
		{
			this.EnterMainCity(_spaceDataID);
		}
		else
		{
			// A space whose SpaceData Type is 400 enters as a TOWER challenge; any other type
			// enters as NORMAL. Tower spaces reached here go through EnterChallenge, not
			// EnterTower.
			cGameChiefDispatcher.ChallengeMode mode = cGameChiefDispatcher.ChallengeMode.NORMAL;
			SpaceData spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(_spaceDataID);
			if (spaceData.Type == 400)
			{
				mode = cGameChiefDispatcher.ChallengeMode.TOWER;
			}
			this.EnterChallenge(_spaceDataID, mode);
		}
	}

	/// <summary>
	/// Turns AI and manual input off, stores the id that MainCityLoadingEnter reads, then requests
	/// main-city loading. The id is stored even if SwitchMainState refuses the request.
	/// </summary>
	public void EnterMainCity(int _spaceDataID)
	{
		JoystickController.ResetRandomChaosValue();
		LocalEntityPositionSyncUnit.SetToMainCityMode();
		AIDecisionManager.GlobalExecAI = false;
		InputSystemManager.DisableManualInput = true;
		cGameChiefDispatcher.mSpaceDataID = _spaceDataID;
		this.SwitchMainState(cGameChiefDispatcher.MainState.MAINCITYLOADINGSTATE);
	}

	/// <summary>
	/// Prepares one challenge. The settlement count goes back to 0 so one settlement can be
	/// accepted; hero AI is off, enemy AI is on and manual input is enabled. Level conditions are
	/// restarted and random monsters are refreshed for the stored id before loading is requested.
	/// </summary>
	public void EnterChallenge(int _spaceDataID, cGameChiefDispatcher.ChallengeMode _mode = cGameChiefDispatcher.ChallengeMode.NORMAL)
	{
		cGameChiefDispatcher.EnterChallengeSellteCount = 0;
		LocalEntityPositionSyncUnit.SetToChallengeMode();
		cGameChiefDispatcher.mSpaceDataID = _spaceDataID;
		cGameChiefDispatcher.mChallengeMode = _mode;
		AIDecisionManager.GlobalExecAI = false;
		AIDecisionManager.HeroExecAI = false;
		AIDecisionManager.EnemyExecAI = true;
		AIDecisionManager.EnemyForceIgnoreManualFieldLogic = false;
		InputSystemManager.DisableManualInput = false;
		LevelConditionManager.DisposeLevelCondition();
		LevelConditionManager.BeginCondition();
		LevelMainLogicModule.RefreshLevelRandomMonster(cGameChiefDispatcher.mSpaceDataID);
		this.SwitchMainState(cGameChiefDispatcher.MainState.CHALLENGEMODELOADINGSTATE);
	}

	/// <summary>
	/// Stores the id and requests tower loading.
	/// </summary>
	public void EnterTower(int _spaceDataID)
	{
		cGameChiefDispatcher.mSpaceDataID = _spaceDataID;
		this.SwitchMainState(cGameChiefDispatcher.MainState.TOWERMODELOADINGSTATE);
	}

	/// <summary>
	/// Marks a settlement as started. The dynamic scene load is stopped even when
	/// GameWorld.DisableExecLocalCondition makes the method return before the flag is set.
	/// </summary>
	public void StartSellte()
	{
		if (SceneRootAgent.SceneRoot != null)
		{
			SceneRootAgent.SceneRoot.TerminateDynamicSceneLoad();
		}
		if (GameWorld.DisableExecLocalCondition)
		{
			return;
		}
		cGameChiefDispatcher.mChallengeSellteIsProcessing = true;
		LevelSettleDataMoudle.RefreshAliveEnemyEntityKillScore();
		GameEntityManager.CleanEntityDeadEvent();
	}

	/// <summary>
	/// Accepts one settlement per challenge, and only in CHALLENGEMODESTATE; other calls are logged
	/// and ignored. Lost-focus reset, scene-load stop and dead-event cleanup run before those
	/// checks, so they happen on ignored calls too.
	/// </summary>
	public void EnterChallengeSellte(bool isSuccess, cGameChiefDispatcher.ChallengeSellteMode _SellteMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY)
	{
		cGameChiefDispatcher.TerminateClientLostFocusProcess();
		if (SceneRootAgent.SceneRoot != null)
		{
			SceneRootAgent.SceneRoot.TerminateDynamicSceneLoad();
		}
		GameEntityManager.CleanEntityDeadEvent();
		if (!cGameChiefDispatcher.IsChallengeMode)
		{
			HayUtil.Debug.LogError("======================= [[ 发现严重错误!!非CHALLENGE STATE收到结算指令!!!忽略本次结算指令!!! ]] =======================");
		}
		else if (cGameChiefDispatcher.EnterChallengeSellteCount > 0)
		{
			HayUtil.Debug.LogError("======================= [[ 发现严重错误!!多次收到结算命令!!!忽略本次结算指令!!! ]] =======================");
		}
		else
		{
			cGameChiefDispatcher.EnterChallengeSellteCount++;
			ChallengePreLoadingModule.Instance.StopDelayLoading();
			LevelSettleDataMoudle.StopSyncSettleData();
			SkillEffectAreaBoundManager.StopBoundAreasEffect();
			BuffMonsterModule.EraseLevelBuffMonster();
			cGameChiefDispatcher.mChallengeSellteSuccessFlag = isSuccess;
			cGameChiefDispatcher.mSellteMode = _SellteMode;
			// With ChallengeSellteDelayTime returning 0, the stored delay is 0 + 1.5 = 1.5, and
			// SellteDelayTime then reports 3.0.
			cGameChiefDispatcher.mChallengeSellteDelayTimeLenght = this.ChallengeSellteDelayTime() + cGameChiefDispatcher.mChallengeSellteDelayDefaultTimeLenght;
			cGameChiefDispatcher.mChallengeSellteIsProcessing = true;
			this.StartChallengeSellteProcess();
			LevelSettleDataMoudle.SendBattleStatisticsDatas();
		}
	}

	/// <summary>
	/// Returns 0, so the stored settlement delay equals the default.
	/// </summary>
	public float ChallengeSellteDelayTime()
	{
		return 0f;
	}

	public void StartChallengeSellteProcess()
	{
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartChallengeSellteProcess();
	}

	public void StartChallengeTowerLevelProcess()
	{
		cGameChiefDispatcher.mGameChiefDispatcherHelper.StartChallengeTowerLevelProcess();
	}

	/// <summary>
	/// From CHALLENGEMODESTATE (900) this arms CHALLENGEMODEEXIT (901) with CHALLENGESETTLEENTER
	/// (999) queued. The challenge-exit case does not call EXIT_StateFinished, so the jump to 999
	/// waits until that call is made.
	/// </summary>
	public void StartChallengeSellte()
	{
		this.SwitchMainState(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE);
	}

	/// <summary>
	/// Does not change state at once: it moves the current state to its exit value and queues the
	/// target's enter value, and MainLoop carries out the rest. It is ignored until the machine has
	/// started, meaning the current state and mNextMainState are both past NOTREADY.
	/// </summary>
	public void SwitchMainState(cGameChiefDispatcher.MainState wantMainState)
	{
		if (cGameChiefDispatcher.mCurrentUsedState != cGameChiefDispatcher.MainState.NOTREADY)
		{
			if (cGameChiefDispatcher.mNextMainState != cGameChiefDispatcher.MainState.NOTREADY)
			{
				// Only steady states, whose values end in 0, are valid targets or sources. A
				// request made during an enter or exit step, or during startup states 1–4, is
				// dropped, not queued.
				if ((int)wantMainState % 10 != 0)
				{
					return;
				}
				if ((int)cGameChiefDispatcher.mCurrentUsedState % 10 != 0)
				{
					return;
				}
				// When the last main state is GAMEEND, the current exit is armed with
				// EXITGAMESTATE itself queued, so EXITGAMEENTER is skipped.
				if (cGameChiefDispatcher.mNextMainState == cGameChiefDispatcher.MainState.GAMEEND)
				{
					cGameChiefDispatcher.mCurrentUsedState += 1;
					cGameChiefDispatcher.mNextState = cGameChiefDispatcher.MainState.EXITGAMESTATE;
					return;
				}
				// Asking for the current state does nothing. Example: from MAINCITYSTATE (600) to
				// CHALLENGEMODELOADINGSTATE (800), the current state becomes 601 and 799 is
				// queued.
				if (cGameChiefDispatcher.mCurrentUsedState != wantMainState)
				{
					cGameChiefDispatcher.mCurrentUsedState += 1;
					cGameChiefDispatcher.mNextState = wantMainState - 1;
				}
			}
		}
	}

	/// <summary>
	/// Jumps to GAMESTART and records it as the last main state, which enables SwitchMainState;
	/// VERCHECK uses it when no version-check address is set.
	/// </summary>
	public void InitGameSystem()
	{
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.MainState.GAMESTART;
		cGameChiefDispatcher.mNextMainState = cGameChiefDispatcher.MainState.GAMESTART;
	}

	/// <summary>
	/// Acts only in an enter state, whose value ends in 9. It steps to the main state (799 becomes
	/// 800), records that in mNextMainState and re-arms the exit guard; calls in any other state
	/// are ignored.
	/// </summary>
	public void ENTER_StateFinished()
	{
		if ((int)cGameChiefDispatcher.mCurrentUsedState % 10 != 9)
		{
			return;
		}
		cGameChiefDispatcher.mCurrentUsedState += 1;
		cGameChiefDispatcher.mNextMainState = cGameChiefDispatcher.mCurrentUsedState;
		cGameChiefDispatcher.StateExitOnceFlag = false;
	}

	/// <summary>
	/// Acts only in a state whose value ends in 1. It jumps to the enter state queued by
	/// SwitchMainState (601 becomes 799) and re-arms the enter guard.
	/// </summary>
	public void EXIT_StateFinished()
	{
		if ((int)cGameChiefDispatcher.mCurrentUsedState % 10 != 1)
		{
			return;
		}
		cGameChiefDispatcher.mCurrentUsedState = cGameChiefDispatcher.mNextState;
		cGameChiefDispatcher.StateEnterOnceFlag = false;
	}

	/// <summary>
	/// Exact comparison, so this is false during main-city loading and during its enter and exit
	/// steps.
	/// </summary>
	public static bool IsMainCityMode
	{
		get
		{
			return cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE;
		}
	}

	/// <summary>
	/// True only in the two steady states MAINCITYSTATE and CHALLENGEMODESTATE.
	/// </summary>
	public static bool EnableSyncPositionState
	{
		get
		{
			return cGameChiefDispatcher.IsMainCityMode || cGameChiefDispatcher.IsChallengeMode;
		}
	}

	public static bool IsChallengeMode
	{
		get
		{
			return cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE;
		}
	}

	public static cGameChiefDispatcher.MainState State
	{
		get
		{
			return cGameChiefDispatcher.mCurrentUsedState;
		}
	}

	private void CheckMainState()
	{
	}

	public GameObject MainRoot
	{
		get
		{
			return this.SystemChiefDispatcher;
		}
	}

	/// <summary>
	/// Builds the singleton on first read, together with its GameObject and the helper component.
	/// Code that uses mGameChiefDispatcherHelper relies on this having run first.
	/// </summary>
	public static cGameChiefDispatcher Instance
	{
		get
		{
			if (cGameChiefDispatcher._mInstance == null)
			{
				cGameChiefDispatcher._mInstance = new cGameChiefDispatcher();
				cGameChiefDispatcher._mInstance.SystemChiefDispatcher = new GameObject("SystemChiefDispatcher");
				cGameChiefDispatcher.mGameChiefDispatcherHelper = cGameChiefDispatcher._mInstance.SystemChiefDispatcher.AddComponent<GameChiefDispatcherHelper>();
				UnityLayerAndTags.ProcessLogicGameObjectSetting(cGameChiefDispatcher._mInstance.SystemChiefDispatcher, "SystemChiefDispatcher");
			}
			return cGameChiefDispatcher._mInstance;
		}
	}

	public static void ShowSystemIndicator()
	{
	}

	public static void HideSystemIndicator()
	{
	}

	/// <summary>
	/// Advances before reading, so the first read after ResetLoadDot returns "." (index 1). Index 6
	/// then wraps to 0, the single space.
	/// </summary>
	public static string LoadDotsText
	{
		get
		{
			cGameChiefDispatcher.LoadDotsIndicator++;
			cGameChiefDispatcher.LoadDotsIndicator %= cGameChiefDispatcher.LoadDots.Length;
			return cGameChiefDispatcher.LoadDots[cGameChiefDispatcher.LoadDotsIndicator];
		}
	}

	/// <summary>
	/// For step 5 this gives "(5|42)".
	/// </summary>
	public static string SystemStartUpStepIndicatorText
	{
		get
		{
			return "(" + cGameChiefDispatcher.SystemStartUpStepIndicator.ToString() + "|" + cGameChiefDispatcher.SystemStartUpTotalStep.ToString() + ")";
		}
	}

	/// <summary>
	/// For step 5 this gives "[5|42]".
	/// </summary>
	public static string SystemStartUpStepIndicatorTextInfo
	{
		get
		{
			return string.Concat(new string[]
			{
				"[",
				cGameChiefDispatcher.SystemStartUpStepIndicator.ToString(),
				"|",
				cGameChiefDispatcher.SystemStartUpTotalStep.ToString(),
				"]"
			});
		}
	}

	public static void ResetLoadDot()
	{
		cGameChiefDispatcher.LoadDotsIndicator = 0;
	}

	public static void TerminateClientLostFocusProcess()
	{
		cGameChiefDispatcher.ClientLostFocusTimeLenght = 0f;
		cGameChiefDispatcher.ClientLostFocusFlag = false;
	}

	/// <summary>
	/// Values encode the transition scheme: a steady main state ends in 0, its enter state is one
	/// less (ending in 9) and its exit state one more (ending in 1), for example 799, 800 and 801.
	/// Adding a state needs all three values plus MainLoop cases. Startup values 1–4, 11 and 12,
	/// and GAMEEND, do not follow this scheme.
	/// </summary>
	public enum MainState
	{
		NOTREADY,
		INITBEGIN,
		GROUPCHECK,
		VERCHECK,
		RESCHECK,
		GAMESTART = 10,
		WAITDATAMOUDLESTART,
		WAITDATAINIT,
		SYSINITSTATE = 100,
		LOGOMOVIESTATE = 300,
		MAINTILTESTATE = 400,
		MAINCITYLOADINGSTATE = 500,
		MAINCITYSTATE = 600,
		EXITTOMAINTITLESTATE = 700,
		CHALLENGEMODELOADINGSTATE = 800,
		CHALLENGEMODESTATE = 900,
		CHALLENGESETTLESTATE = 1000,
		EXITGAMESTATE = 1100,
		SYSTEMDATALOADINGSTATE = 1200,
		LOGINSTATE = 1300,
		TOWERMODESTATE = 1500,
		TOWERMODELOADINGSTATE = 1600,
		EXPLOREMODESTATE = 2000,
		EXPLOREMODELOADINGSTATE = 2100,
		SYNCSERVERINFOSTATE = 10000,
		DATAUPDATASTATE = 10100,
		INNERPACKAGEPROGRESSSTATE = 10200,
		EXTENSIONPACKAGEPROGRESSSTATE = 10300,
		ANALYSISMODE = 5000,
		GAMEEND = 3000,
		SYSINITENTER = 99,
		SYSINITEXIT = 101,
		DATAUPDATAENTER = 10099,
		DATAUPDATAEXIT = 10101,
		INNERPACKAGEPROGRESSENTER = 10199,
		INNERPACKAGEPROGRESSEXIT = 10201,
		EXTENSIONPACKAGEPROGRESSENTER = 10299,
		EXTENSIONPACKAGEPROGRESSEXIT = 10301,
		LOGOMOVIEENTER = 299,
		LOGOMOVIEEXIT = 301,
		MAINTILTEENTER = 399,
		MAINTILTEEXIT = 401,
		MAINCITYLOADINGENTER = 499,
		MAINCITYLOADINGEXIT = 501,
		MAINCITYENTER = 599,
		MAINCITYEXIT = 601,
		CHALLENGEMODELOADINGENTER = 799,
		CHALLENGEMODELOADINGEXIT = 801,
		CHALLENGEMODEENTER = 899,
		CHALLENGEMODEEXIT = 901,
		CHALLENGESETTLEENTER = 999,
		CHALLENGESETTLEEXIT = 1001,
		EXITTOMAINTITLEENTER = 699,
		EXITTOMAINTITLEEXIT = 701,
		EXITGAMEENTER = 1099,
		EXITGAMEEXIT = 1101,
		SYSTEMDATALOADINGSTATEENTER = 1199,
		SYSTEMDATALOADINGSTATEEXIT = 1201,
		LOGINSTATEENTER = 1299,
		LOGINSTATEEXIT = 1301,
		TOWERMODESTATEENTER = 1499,
		TOWERMODESTATEEXIT = 1501,
		TOWERMODELOADINGSTATEENTER = 1599,
		TOWERMODELOADINGSTATEEXIT = 1601,
		EXPLOREMODESTATEENTER = 1999,
		EXPLOREMODESTATEEXIT = 2001,
		EXPLOREMODELOADINGSTATEENTER = 2099,
		EXPLOREMODELOADINGSTATEEXIT = 2101,
		SYNCSERVERINFOSTATEENTER = 9999,
		SYNCSERVERINFOSTATEEXIT = 10001,
		ANALYSISMODEENTER = 4999,
		ANALYSISMODEEXIT = 5001
	}

	/// <summary>
	/// EnterSpace picks TOWER for spaces of Type 400 and NORMAL otherwise; EnterChallenge stores
	/// the result.
	/// </summary>
	public enum ChallengeMode
	{
		NORMAL,
		TOWER
	}

	/// <summary>
	/// Kind of settlement passed to EnterChallengeSellte and stored in mSellteMode.
	/// </summary>
	public enum ChallengeSellteMode
	{
		CHALLENGE_NORMAL_VICTORY,
		CHALLENGE_NORMAL_FAIL,
		CHALLENGE_TOWER_VICTORY,
		CHALLENGE_TOWER_FAIL,
		CHALLENGE_TOWER_LEVEL,
		CHALLENGE_AREANA_VICTORY,
		CHALLENGE_AREANA_FAIL,
		CHALLENGE_ACTIVITY_VICTORY,
		CHALLENGE_ACTIVITY_FAIL,
		CHALLENGE_DIRECTRETURNMAINCITY
	}

	public delegate void OnLoadMapResComplete(uint uiSpaceID);
}
