/*
 * Static tuning values for player behaviour: an auto-search range for normal-attack targets, a
 * target-info refresh interval, a segment count and a move-path recalculation distance.
 */
using UnityEngine;

public class PlayerBehaviorConfig
{

    public static readonly float mAutoSearchNormalAttackTargetMaxDistance = 10.0f;
    public static readonly float mAutoUpdateTargetInfoTimeLenght = 0.2f;
    public static readonly int mMaxNormalSegments = 24;// 12 * 360 / (360 - 330 + 15)  一次转动15度，要求2圈，然后还有前进4步的轨迹路线
    public static readonly float NeedRecalcMovePathInAutoMoveToTargetDistance = 1.0f;


}
