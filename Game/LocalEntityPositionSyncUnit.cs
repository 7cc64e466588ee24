/*
 * Pooled per-entity helper that sends an entity's position to the server, with y snapped to the
 * navigation ground height before each send. The report pair sends SetObjectPos over the room
 * connection, only in online challenge mode. It tracks ReportServerPosition, and the forced
 * variant is limited to one send per frame. The sync pair sends SyncPos through the room invoker
 * if connected, else the cell invoker, when position sync is enabled. It tracks SyncPosition and
 * SyncTime. Non-forced calls are throttled by x,z distance from the last sent position, and for
 * sync also by elapsed time.
 */
using UnityEngine;

public class LocalEntityPositionSyncUnit : iSimpleManagedObjectInterface
{
    public ulong BindID = 0;
    /// <summary>
    /// Frame of the last forced report; int.MinValue lets the first forced report pass.
    /// </summary>
    public int ForceReportLocalBattleEntityStandPositionEventIsSendFrameMark = int.MinValue;

    public Vector3 SyncPosition = CharacterConfigDefine.FriendSYBYPosition;
    public Vector3 ReportServerPosition = CharacterConfigDefine.FriendSYBYPosition;
    /// <summary>
    /// float.MinValue makes TIME - SyncTime enormous, so the first SyncLocalPosition passes the
    /// time gate.
    /// </summary>
    public float SyncTime = float.MinValue;

    /// <summary>
    /// Static, so shared by every instance; 1 second and 2 units until SetToMainCityMode or
    /// SetToChallengeMode replaces them.
    /// </summary>
    static float SyncMinTimeTicker = 1.0f;
    static float SyncMinDistance = 2.0f;

    /// <summary>
    /// ForceSyncLocalPosition has no time gate but still skips moves under this x,z distance.
    /// </summary>
    static readonly float ForceSyncMinDistance = 0.5f;
    static readonly float ReportLocalPositionMinDistance = 0.25f;

    public void ForceReportLocalBattleEntityStandPosition(ulong _ID, Vector3 _Position, LocalEntityCamp _Camp, bool IsRemoteSlave)
    {
        // The mark is set only after an actual send, so a call that returned early does not block
        // a later one in the same frame.
        if (ForceReportLocalBattleEntityStandPositionEventIsSendFrameMark == Time.frameCount)
        {
            return;
        }

        if (_ID == 0)
        {
            return;
        }

        if (!cGameChiefDispatcher.IsChallengeMode)
        {
            return;
        }

        if (!GameWorld.Instance.IsOnlineGameMode())
        {
            return;
        }

        if (!GameApplication.Instance.IsRoomConnect())
        {
            return;
        }

        // A local-hero entity running as a remote slave is not reported from here.
        if (_Camp == LocalEntityCamp.Camp_LocalHero && IsRemoteSlave)
        {
            return;
        }

        // Skipped only when the point is both blocked and blocked on the ground nav layer; the
        // sync methods skip on the block test alone.
        if (NavigationCommon.IsBlock(_Position.x, _Position.z) && NavigationCommon.IsBlockNavLayerGround(_Position.x, _Position.z))
        {
            return;
        }

        float _mGroundHeight = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
        // When the lookup returns ERRORGROUNDHEIGHT the caller's y is kept.
        _Position.y = _mGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT ? _Position.y : _mGroundHeight;

        // Becomes the baseline for the distance check in ReportLocalBattleEntityPosition.
        ReportServerPosition = _Position;

        ViVector3 _LocalPosition;
        _LocalPosition.x = _Position.x;
        _LocalPosition.y = _Position.y;
        _LocalPosition.z = _Position.z;
        if (GameApplication.Instance.IsRoomConnect())
        {
            // A forced report sends zero speed; the regular report sends the caller's x and z
            // speed with y zeroed.
            ViVector3 _SpeedVec;
            _SpeedVec.x = 0;
            _SpeedVec.y = 0;
            _SpeedVec.z = 0;

            int _Type = (int)0;
            PlayerClientRoomInvoker.SetObjectPos(Player.LocalPlayer, _ID, _LocalPosition, _SpeedVec, _Type);

            ForceReportLocalBattleEntityStandPositionEventIsSendFrameMark = Time.frameCount;
        }
    }

    public void ReportLocalBattleEntityPosition(ulong _ID, Vector3 _Position, Vector3 _SpeedVec, LocalEntityCamp _Camp, bool IsRemoteSlave)
    {
        if (_ID == 0)
        {
            return;
        }

        if (!cGameChiefDispatcher.IsChallengeMode)
        {
            return;
        }

        if (!GameWorld.Instance.IsOnlineGameMode())
        {
            return;
        }

        if (!GameApplication.Instance.IsRoomConnect())
        {
            return;
        }

        if (_Camp == LocalEntityCamp.Camp_LocalHero && IsRemoteSlave)
        {
            return;
        }

        if (NavigationCommon.IsBlock(_Position.x, _Position.z) && NavigationCommon.IsBlockNavLayerGround(_Position.x, _Position.z))
        {
            return;
        }

        // Only x and z are compared, so a height change alone never triggers a report.
        if (ArpgAUX.PositionDistanceIsLess(new Vector2(ReportServerPosition.x, ReportServerPosition.z), new Vector2(_Position.x, _Position.z), ReportLocalPositionMinDistance))
        {
            return;
        }

        float _mGroundHeight = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
        _Position.y = _mGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT ? _Position.y : _mGroundHeight;

        ReportServerPosition = _Position;

        ViVector3 _LocalPosition;
        _LocalPosition.x = _Position.x;
        _LocalPosition.y = _Position.y;
        _LocalPosition.z = _Position.z;
        if (GameApplication.Instance.IsRoomConnect())
        {
            ViVector3 _Speed;
            _Speed.x = _SpeedVec.x;
            _Speed.y = 0;
            _Speed.z = _SpeedVec.z;

            int _Type = (int)0;
            PlayerClientRoomInvoker.SetObjectPos(Player.LocalPlayer, _ID, _LocalPosition, _Speed, _Type);
        }
    }

    public void ForceSyncLocalPosition(ulong _ID, Vector3 _Position, LocalEntityCamp _Camp, bool IsRemoteSlave)
    {
        if (_ID == 0)
        {
            return;
        }

        if (!cGameChiefDispatcher.EnableSyncPositionState)
        {
            return;
        }

        if (NavigationCommon.IsBlock(_Position.x, _Position.z))
        {
            return;
        }

        if (ArpgAUX.PositionDistanceIsLess(new Vector2(SyncPosition.x, SyncPosition.z), new Vector2(_Position.x, _Position.z), ForceSyncMinDistance))
        {
            return;
        }

        float _mGroundHeight = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
        _Position.y = _mGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT ? _Position.y : _mGroundHeight;
      
        SyncPosition = _Position;
        
        // Restarts the time gate, so a following SyncLocalPosition waits SyncMinTimeTicker
        // seconds.
        SyncTime = TIME;

        ViVector3 _SyncedLocalPosition;
        _SyncedLocalPosition.x = _Position.x;
        _SyncedLocalPosition.y = _Position.y;
        _SyncedLocalPosition.z = _Position.z;
        if (GameApplication.Instance.IsRoomConnect())
        {
            PlayerClientRoomInvoker.SyncPos(Player.LocalPlayer, _ID, GameWorld.Instance.SpaceID, _SyncedLocalPosition);
        }
        else
        {
            PlayerClientCellInvoker.SyncPos(Player.LocalPlayer, _ID, GameWorld.Instance.SpaceID, _SyncedLocalPosition);
        }
    }

    public void SyncLocalPosition(ulong _ID, Vector3 _Position, LocalEntityCamp _Camp, bool IsRemoteSlave)
    {
        if (_ID == 0)
        {
            return;
        }

        if (!cGameChiefDispatcher.EnableSyncPositionState)
        {
            return;
        }

        if (NavigationCommon.IsBlock(_Position.x, _Position.z))
        {
            return;
        }

        // Example with defaults: last sync at 10.0 s and now 10.6 s gives 0.6 < 1.0, so nothing is
        // sent.
        if (TIME - SyncTime < SyncMinTimeTicker)
        {
            return;
        }

        // Checked after the time gate; both must pass, e.g. a 1.5-unit move is skipped under the
        // default 2.0 even after a second.
        if (ArpgAUX.PositionDistanceIsLess(new Vector2(SyncPosition.x, SyncPosition.z), new Vector2(_Position.x, _Position.z), SyncMinDistance))
        {
            return;
        }

        float _mGroundHeight = NavigationCommon.GetGroundHeight(_Position.x, _Position.z);
        _Position.y = _mGroundHeight == NavigationCommon.ERRORGROUNDHEIGHT ? _Position.y : _mGroundHeight;

        // Position and time are stored before sending, whichever invoker is used.
        SyncPosition = _Position;

        SyncTime = TIME;

        ViVector3 _SyncedLocalPosition;
        _SyncedLocalPosition.x = _Position.x;
        _SyncedLocalPosition.y = _Position.y;
        _SyncedLocalPosition.z = _Position.z;
        if (GameApplication.Instance.IsRoomConnect())
        {
            PlayerClientRoomInvoker.SyncPos(Player.LocalPlayer, _ID, GameWorld.Instance.SpaceID, _SyncedLocalPosition);
        }
        else
        {
            PlayerClientCellInvoker.SyncPos(Player.LocalPlayer, _ID, GameWorld.Instance.SpaceID, _SyncedLocalPosition);
        }
    }

    /// <summary>
    /// Restores the position baselines and the float.MinValue sync time, so the next user's first
    /// sync is not time-gated.
    /// </summary>
    public override void Reset()
    {
        BindID = 0;
        SyncPosition = CharacterConfigDefine.FriendSYBYPosition;
        ReportServerPosition = CharacterConfigDefine.FriendSYBYPosition;
        SyncTime = float.MinValue;
    }

    /// <summary>
    /// Changes the static thresholds for all instances at once; Reset does not undo this.
    /// </summary>
    public static void SetToMainCityMode()
    {
        SyncMinTimeTicker = OnlineModeControlParameter.LocalMasterPositionSyncTimeRateMainCityMode;
        SyncMinDistance = OnlineModeControlParameter.LocalMasterPositionSyncDistanceLimitMainCityMode;
    }

    public static void SetToChallengeMode()
    {
        SyncMinTimeTicker = OnlineModeControlParameter.LocalMasterPositionSyncTimeRateBattleMode;
        SyncMinDistance = OnlineModeControlParameter.LocalMasterPositionSyncDistanceLimitBattleMode;
    }

    /// <summary>
    /// realtimeSinceStartup ignores Time.timeScale, so throttling follows wall-clock time.
    /// </summary>
    public static float TIME
    {
        get
        {
            return Time.realtimeSinceStartup;
        }
    }

    public static LocalEntityPositionSyncUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<LocalEntityPositionSyncUnit>(16, 16, 0);
    }

    public static void Discard(LocalEntityPositionSyncUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<LocalEntityPositionSyncUnit>(_obj);
    }
}
