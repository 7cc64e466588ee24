using HayUtil;
using UnityEngine;

/// <summary>
/// 英雄的站位
/// </summary>
public class HeroPosDAL
{
    /// <summary>
    /// Maps the fixed slots POS1–POS4 to indexes in BattlePetContainer. The mapping is rotated by
    /// _containerIndex, the container index of the controlled hero.
    /// </summary>
    private static HeroPosDAL _mInstance;
    
    //英雄的数量
    static readonly int HERO_NUM = 4;

    private ulong _controlledID;                //控制的英雄ID
    private int _containerIndex;             //控制的英雄的容器下标

    #region public：公共函数

    /// <summary>
    /// 将英雄的手动排序索引转换为枚举
    /// </summary>
    /// <param name="_indicator"></param>
    /// <returns></returns>
    public static HeroPosEnum TranHeroPos(int _indicator)
    {
        // Indexes 0 to 3 map to POS1–POS4. Any other index logs an error and returns Inf.
        switch (_indicator)
        {
            case 0:
                return HeroPosEnum.POS1;
            case 1:
                return HeroPosEnum.POS2;
            case 2:
                return HeroPosEnum.POS3;
            case 3:
                return HeroPosEnum.POS4;
            default:
                HayUtil.Debug.LogError("[严重错误,HeroPos已超过最大限制!]");
                return HeroPosEnum.Inf;
        }
    }

    #endregion
    

    #region Singleton：单态

    public static HeroPosDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new HeroPosDAL();
            }

            return _mInstance;
        }
    }

    #endregion Singleton：单态

    #region HeroPos

    /// <summary>
    /// 获取ID对应的站位
    /// 
    /// 游戏中控制站位的量有两个
    /// 1：HeroPos 枚举的方式 HeroPos1 - HeroPos4
    /// 2：容器容器中的下标，只能判断数量，不能判断站位
    /// 
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public HeroPosEnum GetPosByHeroID(ulong id)
    {
        // The result comes from the container index that holds id, or the controlled index if id is not found.
        int curIndex = BattlePetContainer.Instance.GetIndexOfItem(id);
        if (curIndex < 0)
        {
            curIndex = BattlePetContainer.Instance.GetContronerdIndex();
        }
        return this._GetPosByIndex(curIndex);
    }

    /// <summary>
    /// 获取某个站位的英雄
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public ulong GetHeroIDByPos(HeroPosEnum pos)
    {
        // A slot with no hero returns 0. For example, with 2 heroes a pos whose value is 2 gives
        // 0.
        if ((int)pos >= BattlePetContainer.Instance.GetListCount())
        {
            return 0;
        }

        return BattlePetContainer.Instance.GetContainerOfIndex(this._GetPosIndex(pos));
    }

    /// <summary>
    /// 获取pos对应的容器下标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private int _GetPosIndex(HeroPosEnum pos)
    {
        int curPos = (int)pos; //当前的HeroPos是几
        int herosNum = BattlePetContainer.Instance.GetListCount();

        // Guards the modulo below against division by zero.
        if (herosNum == 0) {
            return 0;
        }
        // Example: pos 2, _containerIndex 2, 3 heroes gives (2+2)%3 = 1.
        int curPosIndex = (curPos + _containerIndex) % herosNum; //计算出此时的操作数在容器中所对应的下标

        return curPosIndex;
    }

    /// <summary>
    /// 获取某个下标对应的位置枚举
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private HeroPosEnum _GetPosByIndex(int index)
    {
        // Adding the hero count keeps the dividend non-negative while _containerIndex ≤ count +
        // index. Example: index 1, _containerIndex 3, 4 heroes gives (4+1-3)%4 = 2, which is the
        // slot whose value is 2. This reverses _GetPosIndex; an empty container uses HERO_NUM.
        int herosNum = BattlePetContainer.Instance.GetListCount();
        if (herosNum == 0)
        {
            herosNum = HERO_NUM;
        }
        int curIndex = (herosNum + index - _containerIndex) % herosNum;
        return (HeroPosEnum)curIndex;
    }

    public HeroPosEnum GetPosByContainerIndex(int index)
    {
        return this._GetPosByIndex(index);
    }

    /// <summary>
    /// 根据枚举的类型获取，位置 某个枚举目前对应的位置是永久的
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector3 GetPositionByBosEnum(HeroPosEnum pos)
    {

        switch (pos)
        {
            case HeroPosEnum.POS1:
                return FormationManager.Position_Master;
            case HeroPosEnum.POS2:
                return FormationManager.Position_HeroPos2;
            case HeroPosEnum.POS3:
                return FormationManager.Position_HeroPos3;
            case HeroPosEnum.POS4:
                return FormationManager.Position_HeroPos4;
            default:
                // Unknown values, including Inf, fall back to the master's position.
                return FormationManager.Position_Master;
        }
    }
    /// <summary>
    /// 设置某个英雄的血条位置
    /// </summary>
    public void SetPos(ulong heroId,HeroPosEnum pos)
    {
        iCharacterControllerBaseInterface charBase = cCharacterManager.GetCharacterInAllGroup(heroId);
        if (charBase != null)
        {
            charBase.HeroPos = pos;
        }
    }

    #endregion HeroPos

    #region Controlled

    /// <summary>
    /// 英雄列表重置的时候需要额外处理部分数据
    /// </summary>
    public void Reset()
    {
        // After Reset, the next SetControlled treats nothing as controlled and hides the local
        // player's indicator.
        _containerIndex = 0;
        _controlledID = 0;
    }

    public void SetControlled(ulong heroID)
    {
        // Switching heroes hides the previous hero's indicator. With no hero controlled yet, the
        // local player's indicator is hidden instead. Selecting the same hero again hides nothing.
        if (_controlledID != heroID && _controlledID > 0)
        {
            cCharacterManager.Instance.HideIndicator(_controlledID);
        }
        else if (_controlledID == 0)
        {
            cCharacterManager.Instance.HideIndicator(LocalPlayerControler.Instance.GetLocalPlayerEntityID());
        }

        cCharacterManager.Instance.ShowIndicator(heroID, Color.green);

        _controlledID = heroID;

        // The previous hero's HP style is not reset here. That is done by SetUnControlled.
        AllWndInstance.Instance.HPWndWndInstance.SetHPStyle(heroID, (int)HPStyleEnum.Controlled);
    }

    public void SetUnControlled(ulong heroID)
    {
        AllWndInstance.Instance.HPWndWndInstance.SetHPStyle(heroID, (int)HPStyleEnum.UnControlled);
    }

    /// <summary>
    /// 设置被选中的英雄的容器下标
    /// </summary>
    /// <param name="index"></param>
    public void SetControlledContainerIndex(int index)
    {
        _containerIndex = index;
    }

    /// <summary>
    /// 获取被控制的英雄的容器下表
    /// 如果未控制英雄，系统默认下标指向宠物大师
    /// </summary>
    /// <param name="indx"></param>
    /// <returns></returns>
    public int GetControlledContainerIndex(int indx)
    {
        // Returns the stored index, which is 0 after Reset.
        return _containerIndex;
    }

    

    #endregion Controlled

}
