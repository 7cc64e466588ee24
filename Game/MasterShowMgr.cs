/*
 * Lazily created singleton that holds the current statue controller and the last avatar info. It
 * also keeps a static flag and a starter for a guide toward a fixed trigger id.
 */
using HayUtil;

public class MasterShowMgr
{
    public static readonly int MasterShowTriggerId = 900990300;
    public static readonly string Show = "Statue";
    private static MasterShowMgr _ins;
    private MasterShowController _masterShowController;
    private ZhuZaiZhengHonourAvatarInfo _info = default(ZhuZaiZhengHonourAvatarInfo);
    public static bool WayGuideIng;

    public static MasterShowMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new MasterShowMgr();
            }
            return _ins;
        }
    }
    public MasterShowController MasterShowController { get { return _masterShowController; } set { _masterShowController = value; } }
    public ZhuZaiZhengHonourAvatarInfo Info { get { return _info; } set { _info = value; } }

    /// <summary>
    /// Sets the flag, then registers the trigger and starts the guide with the same id; nothing
    /// here clears the flag again.
    /// </summary>
    public static void StartWayGuide()
    {
        WayGuideIng = true;
        TriggerMnanager.Instance.AddMasterShowTrigger(MasterShowTriggerId);
        WayGuideManangerN.Instance.Start(MasterShowTriggerId);
    }
}
