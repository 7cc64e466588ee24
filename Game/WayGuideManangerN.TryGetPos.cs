/// <summary>
/// 寻路的当前目标点: 在目标场景时走向目标点, 否则走向通往目标场景的传送门.
/// 坐标和半径以1/100存, 半径取75%, 与WayGuideManager相同
/// </summary>
public partial class WayGuideManangerN
{
    private bool _TryGetPos(ref UnityEngine.Vector3 pos, ref float radis)
    {
        if (!_isActive)
        {
            return false;
        }
        ViVector3 target = ViVector3.ZERO;
        int monsterID = 0;
        if (_IsInTargetSpace())
        {
            target = _targetSpacePos;
            //按场景寻路(Start(targetPos, spaceID))时没有触发器, 半径保持调用者给的值
            if (ViSealedDB<TriggerObjectStruct>.HasData(_triggerID))
            {
                // A radius of 200 gives 200 * 0.75 / 100 = 1.5.
                radis = ((float)ViSealedDB<TriggerObjectStruct>.GetData(_triggerID).Radius * 0.75f) / 100f;
            }
        }
        else if (!_IsNeibhbouringSpace(_triggerID, ref monsterID, ref target, ref radis))
        {
            return false;
        }
        // target is in hundredths on both paths.
        pos = MathConvert.Convert(target) * 0.01f;
        return true;
    }
}
