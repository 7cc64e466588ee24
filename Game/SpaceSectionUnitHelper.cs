using UnityEngine;

/// <summary>
/// 空间分区计算的挂点：SpaceSectionUnit 绑定角色时开始、解绑时停止，
/// 计算期间每帧让所属分区重算一次(SpaceSectionUnit.TimerCalc)。
/// </summary>
public class SpaceSectionUnitHelper : MonoBehaviour
{
    public SpaceSectionUnit Master;

    private bool mCalculating = false;

    public void StartCalc()
    {
        mCalculating = true;
    }

    public void StopCalc()
    {
        mCalculating = false;
    }

    // The callers give no interval for the recalculation, so it runs once a frame while active.
    void Update()
    {
        if (mCalculating && Master != null)
        {
            Master.TimerCalc();
        }
    }
}
