/*
 * Keeps a battle formation: a capped list of ids, each assigned a slot index, plus the set of ids
 * that are down and the slot currently under control. Callers fill it with InitSize and then
 * AddID, and the container reports changes through delegate fields: slot assignments, alive and
 * total counts, swaps and the controlled slot. Slots below _spliteContainerIndex (4) are handled
 * apart from those at or above it; when an id goes down, Down looks first in the higher slots,
 * then in the lower ones, for a living replacement. BattlePetContainer is the shared instance
 * holding ulong entity ids and adds local-player handling.
 */
using System.Collections.Generic;

public class BattleTemplateContainer<T>
{
    public UIDelegate.BoolDele<T> OnEnableUP;
    public UIDelegate.Dele<T> OnReselaseControl;
    public UIDelegate.Dele<T, int> OnChanged;
    public UIDelegate.Dele<T, T> OnSwapped;
    public UIDelegate.Dele<T, T> OnSettleSwitch;
    public UIDelegate.Dele<int, int> OnNumChanged;
    public UIDelegate.Dele<T, int> OnSelectedIndexChanged;
    public UIDelegate.Dele<T> OnDown;

    private int _size = 0; //容量
    private int _containerIndex; //当前阵型位置

    private Dictionary<T, int> _dic = new Dictionary<T, int>(); //符合对应的阵型
    private List<T> _list = new List<T>();
    /// <summary>
    /// Ids marked down by Down; only the keys matter.
    /// </summary>
    private Dictionary<T, int> _downDic = new Dictionary<T, int>();
    /// <summary>
    /// Boundary slot: IsEnableDown accepts only ids below it, and replacements are sought at or
    /// above it first.
    /// </summary>
    protected int _spliteContainerIndex = 4;

    /// <summary>
    /// Resets everything for a new formation, including most delegates, so subscribers must
    /// register again after calling it.
    /// </summary>
    public void InitSize(int size)
    {
        _ResetDele();
        _dic.Clear();
        _list.Clear();
        _downDic.Clear();
        _size = size;
        _containerIndex = 0;
        HeroPosDAL.Instance.Reset(); //把站位的选择记录清除
    }

    /// <summary>
    /// OnSettleSwitch and OnDown are not cleared here and survive InitSize.
    /// </summary>
    private void _ResetDele()
    {
        OnEnableUP = null;
        OnChanged = null;
        OnSwapped = null;
        OnNumChanged = null;
        OnSelectedIndexChanged = null;
        OnReselaseControl = null;
    }

    //添加id
    public void AddID(T t)
    {
        int index = 0;
        // Once the list holds _size ids, further ids are ignored and no callback fires.
        if (_list.Count >= _size)
        {
            return;
        }
        //存储
        if (!_list.Contains(t))
        {
            _list.Add(t);
        }

        // An id that already has a slot keeps it, and the callbacks fire again unchanged. A new id
        // gets its list position as its slot, so the third new id lands in slot 2.
        if (_IsExists(t))
        {
            index = _GetIndexOf(t);
        }
        else
        {
            index = _list.Count - 1;
            _SetContainer(t, index);
        }
        _ExecCallBackSetContainer(t, index);
        _ExecCallBackNumChanged();
    }

    private void _ExecCallBackSetContainer(T id, int index)
    {
        if (this.OnChanged != null)
            OnChanged(id, index);
    }

    /// <summary>
    /// Announces an existing id's slot again through OnChanged; unknown ids are ignored.
    /// </summary>
    public void Up(T id)
    {
        if (_IsExists(id))
        {
            int index = this._GetIndexOf(id);
            _ExecCallBackSetContainer(id, index);
        }
    }

    /// <summary>
    /// 是否能，替换上去。
    /// </summary>
    public bool IsEnableDown(T t)
    {
        // True only for ids sitting in a slot below _spliteContainerIndex.
        if (_IsExists(t))
        {
            if (_GetIndexOf(t) < _spliteContainerIndex)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsDeath(T id)
    {
        return _downDic.ContainsKey(id);
    }

    public void Down(T id)
    {
        // Ids already down or not known are ignored, so each id raises OnNumChanged and OnDown at
        // most once until Revive.
        if (_downDic.ContainsKey(id))
            return;

        if (!_IsExists(id))
            return;
        _downDic[id] = 1;
        _ExecCallBackNumChanged();

        T nextID = default(T);
        int index = 0;
        // When a replacement is found, subscribers receive the downed id and the one to bring in.
        if (_TryGetAlive(ref nextID, ref index))
        {
            HayUtil.Debug.LogWarning("nextID,:" + nextID + ",id:" + index);
            OnSwapped(id, nextID);
        }

        if (OnDown != null)
            OnDown.Invoke(id);
    }

    /// <summary>
    /// Clears the down mark only; no delegate is raised here.
    /// </summary>
    public void Revive(T id)
    {
        if (_downDic.ContainsKey(id))
        {
            _downDic.Remove(id);
        }
    }

    /// <summary>
    /// 主ID已死亡的nextID
    /// </summary>
    /// <returns></returns>
    bool _TryGetAlive(ref T aliveID, ref int index)
    {
        //如果主角已死亡，返回任意一个主角站位中活着的人
        for (int i = _spliteContainerIndex; i < _list.Count; i++)
        {
            // Slots are probed by number from _spliteContainerIndex up to the list count,
            // returning the first living id.
            T idSelect = GetContainerOfIndex(i);
            if (!IsDeath(idSelect))
            {
                aliveID = idSelect;
                index = i;
                return true;
            }
        }

        if (_TryGetAlive2(ref aliveID, ref index))
        {
            return true;
        }

        return false;
    }

    int _GetAliveCount()
    {
        return this._list.Count - _downDic.Count;
    }

    /// <summary>
    /// 不符合主ID接替顺序，也会判断出来
    /// </summary>
    bool _TryGetAlive2(ref T aliveID, ref int index)
    {
        //如果死亡的id不再可叠加位置内，则来替代当下的容器位置
        T controlID = GetControllerID();
        // Lower slots are searched only when the id in the controlled slot is itself down.
        if (!IsDeath(controlID))
        {
            return false;
        }

        //如果已无可存活id,返回null
        int aliveCount = _GetAliveCount();
        if (aliveCount == 0)
        {
            return false;
        }

        // The search continues only when fewer than _spliteContainerIndex ids are alive. For
        // example, with 6 ids and 3 down, 3 alive is below 4, so it goes on.
        if (aliveCount >= _spliteContainerIndex)
        {
            return false;
        }

        //在3个内容器里面存在可替代的id
        for (int i = 0; i < _spliteContainerIndex; i++)
        {
            // The controlled slot is skipped; its id is known to be down.
            if (i == _containerIndex)
                continue;

            T tagetID = GetContainerOfIndex(i);
            if (!IsDeath(tagetID))
            {
                aliveID = tagetID;
                index = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取死亡控制者
    /// </summary>
    /// <returns></returns>
    bool _TryGetDeath(ref T deathid)
    {
        // Returns the first down id among slots 0 to _spliteContainerIndex - 1, scanning in slot
        // order.
        for (int i = 0; i < _spliteContainerIndex; i++)
        {
            T id = this.GetContainerOfIndex(i);
            if (_downDic.ContainsKey(id))
            {
                deathid = id;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 交换两个节点上的内容，并设置到原先的位置上去
    /// </summary>
    public virtual void Swap(T down, T up)
    {
        // Both ids must already have slots; an unknown id yields -1, which is then stored as the
        // other id's slot.
        int downIndex = this._GetIndexOf(down);
        int upIndex = this._GetIndexOf(up);
        _SetContainer(up, downIndex);
        _SetContainer(down, upIndex);

        // Each id is announced with its new slot.
        this._ExecCallBackSetContainer(down, upIndex);
        this._ExecCallBackSetContainer(up, downIndex);
    }

    /// <summary>
    /// Reports (alive, total), where alive is the list count minus the down count.
    /// </summary>
    void _ExecCallBackNumChanged()
    {
        if (this.OnNumChanged != null)
            this.OnNumChanged(_list.Count - _downDic.Count, _list.Count);
    }

    void _SetContainer(T t, int index)
    {
        _dic[t] = index;
    }

    protected int _GetIndexOf(T t)
    {
        if (_IsExists(t))
        {
            int manageIndex = _dic[t];
            return manageIndex;
        }

        return -1;
    }

    bool _IsExists(T t)
    {
        return _dic.ContainsKey(t);
    }

    public void TryGetList(ref List<T> list)
    {
        // Hands out the internal list itself, so changes made through it change the container.
        list = _list;
    }

    public int GetListCount()
    {
        return this._list.Count;
    }

    public void SetControllered(T t)
    {
        if (_dic.ContainsKey(t))
        {
            int index = _dic[t];
            if (index == this._containerIndex)
            {
                return;
            }
        }
    }

    /// <summary>
    /// 设置阵型位置
    /// </summary>
    /// <param name="index"></param>
    public void SetContainerIndex(int index)
    {
        // OnReselaseControl receives the id leaving control only when the slot actually changes.
        // OnSelectedIndexChanged fires every time, with the id now in the slot.
        if (_containerIndex != index)
        {
            if (this.OnReselaseControl != null)
                OnReselaseControl(GetContainerOfIndex(this._containerIndex));
        }
        _containerIndex = index;
        T controlId = this.GetContainerOfIndex(_containerIndex);
        if (OnSelectedIndexChanged != null)
            OnSelectedIndexChanged(controlId, _containerIndex);
    }

    /// <summary>
    /// 归位控制器，不需要调用其他交换事件，因为idList就是按照阵型来创建的
    /// </summary>
    /// <param name="index"></param>
    public void ResetContainerIndex(int index)
    {
        // Sets the controlled slot without raising any delegate.
        _containerIndex = index;
    }

    public int GetIndexOfItem(T t)
    {
        return _GetIndexOf(t);
    }

    /// <summary>
    /// 获取节点位置对应的id
    /// </summary>
    /// <returns>The container of index.</returns>
    /// <param name="index">Index.</param>
    public T GetContainerOfIndex(int index)
    {
        // Linear scan of the list for the id assigned this slot; returns default(T), which is 0
        // for ulong, when no id holds it.
        for (int i = 0; i < _list.Count; i++)
        {
            T t = _list[i];
            if (_GetIndexOf(t) == index)
            {
                return t;
            }
        }
        return default(T);
    }

    public int GetContronerdIndex()
    {
        return this._containerIndex;
    }

    public T GetControllerID()
    {
        return GetContainerOfIndex(this._containerIndex);
    }
    public T GetFirstID()
    {
        return GetContainerOfIndex(0);
    }
}

public class BattlePetContainer : BattleTemplateContainer<ulong>
{
    private static BattlePetContainer _mInstance = null;

    /// <summary>
    /// Created on first access and shared after that.
    /// </summary>
    public static BattlePetContainer Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new BattlePetContainer();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Appends the template id of every held entity, in list order, to the caller's list without
    /// clearing it; always returns true.
    /// </summary>
    public bool TryGetTempleteLit(ref List<uint> list)
    {
        var idList = new List<ulong>();
        this.TryGetList(ref idList);
        foreach (var item in idList)
        {
            uint templeteID = (uint)LocalPlayerControler.Instance.GetServantTempleteID(item);
            list.Add(templeteID);
        }
        return true;
    }

    /// <summary>
    /// 把ID放到一站位的最前端
    /// </summary>
    public virtual void ReivivePlayer()
    {
        //处于死亡状态，获取主角的站位信息
        ulong localPlayerID = LocalPlayerControler.Instance.GetLocalPlayerEntityID();
        int localPlayerIndex = this._GetIndexOf(localPlayerID);
        // Does nothing unless the local player has a slot in this container.
        if (localPlayerIndex < 0)
            return;
        ulong controller = this.GetControllerID();
        // When someone else is controlled, OnSettleSwitch is asked to switch from them to the
        // local player; otherwise the local player is placed back at the master position directly.
        // In both cases manual control then moves to the local player.
        if (localPlayerID != controller)
        {
            if (OnSettleSwitch != null)
                OnSettleSwitch(controller, localPlayerID);
        }
        else
        {
            cCharacterManager.Instance.EnterBattlefield(localPlayerID, FormationManager.Position_Master, 0.0f, 0, false);
        }
        cCharacterManager.Instance.SwitchManualToLocalPlayer();
    }
}
