/// <summary>
/// 寻路的当前目标点: 在引导点所在场景时走向引导点, 否则走向通往那个场景的传送门.
/// 触发器的坐标和半径以1/100存, 半径取75%, 与WayGuideManager的其余部分相同
/// </summary>
public partial class WayGuideManager
{
    private bool _TryGetPos(ref UnityEngine.Vector3 pos, ref float radis)
    {
        if (!_isActive)
        {
            return false;
        }
        ViVector3 target = ViVector3.ZERO;
        int monsterID = 0;
        if (_IsInGuideSpace())
        {
            target = _targetSpacePos;
            if (ViSealedDB<TriggerObjectStruct>.HasData(_guidPortID))
            {
                // A trigger radius of 400 gives 400 * 0.75 / 100 = 3; without a trigger row the
                // caller's radis stays as it was.
                radis = ((float)ViSealedDB<TriggerObjectStruct>.GetData(_guidPortID).Radius * 0.75f) / 100f;
            }
        }
        else if (!_IsNeibhbouringSpace(_guidPortID, ref monsterID, ref target, ref radis)
              && !_IsBesideSpace(_GetSpaceID(_guidPortID), ref monsterID, ref target, ref radis))
        {
            return false;
        }
        // target is in hundredths on every path, so one scale serves them all.
        pos = MathConvert.Convert(target) * 0.01f;
        return true;
    }
}
