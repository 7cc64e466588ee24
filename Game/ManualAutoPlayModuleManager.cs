using UnityEngine;

/// <summary>
/// The auto-play switch of the hand-controlled hero (the battle window's auto button, or a level
/// FSM forcing it), and the navigation point the level's trigger areas set for it.
/// </summary>
public class ManualAutoPlayModuleManager
{
    private static ManualAutoPlayModuleManager _mInstance = null;

    /// <summary>
    /// The player's own choice; a new manual controller starts with it.
    /// </summary>
    public static bool mAutoPlayFlag = false;

    /// <summary>
    /// Set by level FSMs: while on, the hero plays itself whatever the player chose.
    /// </summary>
    public static bool ForceAutoPlay = false;

    /// <summary>
    /// Raised whenever the hero group must re-form around its leader; cleared on a scene change.
    /// </summary>
    public static bool HeroMasterExecReGroupAction = false;

    public static bool NavActionIsActived = false;
    public static Vector3 ActivedNavPosition = Vector3.zero;

    public static ManualAutoPlayModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ManualAutoPlayModuleManager();
            }
            return _mInstance;
        }
    }

    public static bool AutoPlay
    {
        get { return mAutoPlayFlag || ForceAutoPlay; }
        set { mAutoPlayFlag = value; }
    }

    /// <summary>
    /// The position of the trigger area (box or circle) the party is sent to next.
    /// </summary>
    public static void SetNavPosition(Vector3 _position, bool _isBoxArea)
    {
        ActivedNavPosition = _position;
    }

    public void Init()
    {
        Reset();
    }

    /// <summary>
    /// Leaving a space ends any forced auto play and navigation; the player's choice stays.
    /// </summary>
    public void Reset()
    {
        ForceAutoPlay = false;
        NavActionIsActived = false;
        HeroMasterExecReGroupAction = false;
        ActivedNavPosition = Vector3.zero;
    }
}
