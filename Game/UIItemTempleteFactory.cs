/// <summary>
/// 通用图标对象工厂
/// </summary>
class UIItemTempleteFactory
{

    /// <summary>
    /// Reuses the component already on the object so repeated calls never stack duplicate templates
    /// on one icon.
    /// </summary>
    public static T GetItemTemplete<T>(UnityEngine.GameObject go)
        where T : UIItemTempleteBase, new()
    {
        // GetComponent looks only at the icon's own object and not its children, so a T that sits
        // on a child is not found and a second T is added to go.
        T temp = go.transform.GetComponent<T>();
        if (temp == null)
        {
            temp = go.AddComponent<T>();
        }
        return temp;
    }

    public static UnityEngine.GameObject LoadRoleIconObj()
    {
        // LoadRoleIconObj loads the same prefab that CreateItemTemplete and LoadItemTempletes take
        // from the pool.
        return _LoadItemObj("P_UIRoleItemIcon");
    }

    public static UnityEngine.GameObject LoadIconObj()
    {
        return _LoadItemObj("P_UIItemIcon");
    }

    private static UnityEngine.GameObject _LoadItemObj(string prefabName)
    {
        // Both loaders go through here, and the prefab name is looked up with the same T_UIWnd
        // resource type that the icon pool uses.
        UnityEngine.GameObject prefab = ResourceMoudle.LoadGameObject(prefabName, ResType.T_UIWnd);
        return prefab;
    }

        /// <summary>
        /// Builds or updates a generic item icon; pass go to reuse an existing icon, or null to
        /// take a fresh one from the pool under parent.
        /// </summary>
        public static UnityEngine.GameObject CreateItemTemplete(ConsumeItems consumeItem,
                                                                UnityEngine.Vector3 scale,
                                                                UnityEngine.Vector3 position,
                                                                UnityEngine.Transform parent,
                                                                int rank = 0, // callers that stop early get no rank, star, name or corner text
                                                                int star = 0,
                                                                bool showName = false,
                                                                string leftUp = "",
                                                                string leftDown = "",
                                                                string rightUp = "",
                                                                string rightDown = "",
                                                                UnityEngine.GameObject go = null,
                                                                bool grey = false,
                                                                System.Action<ItemTemplete> onclickCallBack = null,
                                                                UICommon.PlaySoundType effectSoundType = UICommon.PlaySoundType.Click)
        {
            ItemHeadTemplete itemTemplete;
            ItemHeadData data;
            // The consume item's id, type and count are cast to int, and every later lookup, mode
            // check and stored field uses these ints.
            int id = (int)consumeItem.ItemID;
            int type = (int)consumeItem.ItemType;
            int amount = (int)consumeItem.ItemCount;
            IntensifyData nameplateinData = null;
            BaseInfoData baseInfoData = null;
            bool isRightItem = true;
            // originId holds the id as it was passed, so the nameplate rank lookup and
            // UIItemTempleteData.OriginId can still use it after the id is resolved on the next
            // line.
            int originId = id;
            //获取最大化的道具id
            id = ItemStruct.GetItemIdByType(id, type);
            // A resolved id of 0 still lets the icon be built, placed and shown, but it gets no
            // bound data and the error below is logged instead.
            if (id == 0)
            {
                isRightItem = false;
            }
            int originType = type;
            // originType is saved before type is remapped, and the remapped type is the one that
            // drives the nameplate branch, the same-icon check and UIItemTempleteData.Type.
            type = ItemStruct.GetItemType(type);

            // Plate-intensify items look up their rank with the original id and type, every other
            // item with the resolved ones; a positive result overrides the rank argument.
            int checkRank = UICommon.GetRankByType(originType == ((int)ResValueType.RES_VALUE_MASTER_PLATE) ? originId : id,
                                                   originType == ((int)ResValueType.RES_VALUE_MASTER_PLATE) ? originType : type);

            // For example, a lookup that returns 3 replaces a passed rank of 1, while a lookup of
            // 0 keeps the passed rank.
            rank = checkRank > 0 ? checkRank : rank;

            // The text stays empty for a nameplate whose amount is negative but neither -1 nor -2,
            // and for amount 0 or more when no intensify record is found.
            string rightDownStr = string.Empty;

            // For nameplates, amount selects the mode: 0 or more is an intensify level taken
            // modulo 100 (e.g. 205 gives 5), -2 looks up by id, -1 only uses the given corner
            // text.
            if (type == ((int)ResValueType.RES_VALUE_MASTER_PLATE))
            {
                if (amount >= 0)
                {
                    // With no intensify record for the id and level, the icon keeps the resolved id
                    // and rank and shows no corner text.
                    nameplateinData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByBaseInfoID(id, amount % 100);
                    if (nameplateinData != null)
                    {
                        // The id switches to the record's own id only when a base info entry
                        // exists for the record's type and rank, but the corner text and the rank
                        // come from the record either way.
                        baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByTypeAndRank(nameplateinData.Type, nameplateinData.Rank);
                        if (baseInfoData != null)
                        {
                            id = nameplateinData.ID;
                        }
                        rightDownStr = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(nameplateinData.Level, true);
                        rank = nameplateinData.Rank;
                    }
                }
                else if (amount == -2)
                {
                    // In this mode id is read as an intensify record id, and the caller's
                    // right-down text is kept while the rank comes from the record.
                    nameplateinData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID(id);
                    baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByTypeAndRank(nameplateinData.Type, nameplateinData.Rank);
                    rightDownStr = rightDown;
                    rank = nameplateinData.Rank;
                }
                else if (amount == -1)
                {
                    rightDownStr = rightDown;
                }
            }
            else
            {
                // Items that are not nameplates always show the caller's right-down text
                // unchanged.
                rightDownStr = rightDown;
            }


            // A fresh pooled icon may carry leftover behaviours; only the data, head template and
            // pool marker components are kept.
            if (go == null)
            {
                        go = NGUIGameObjectPoolManager.Instance.GetObject("P_UIRoleItemIcon", ResType.T_UIWnd);
                        go.name = "P_UIRoleItemIcon";
                        // Scale and position are set after the icon is parented, so they are
                        // relative to parent.
                        go.transform.parent = parent;
                        go.transform.localScale = scale;
                        go.transform.localPosition = position;
                        go.SetActive(true);
                        var BC = go.GetComponent<UnityEngine.BoxCollider>();
                        // The collider is turned back on, because a pooled icon may come back with
                        // it disabled.
                        BC.enabled = true;
                        BC.center = UnityEngine.Vector3.zero;
                        // The collider is reset to a fixed 120x120 box so pooled icons always
                        // respond to clicks over the same area.
                        BC.size = new UnityEngine.Vector3(120f, 120f, 1.0f);
                        // Only MonoBehaviours are collected, so the collider, transform and other
                        // built-in components stay on the icon.
                        UnityEngine.Component[] list = go.GetComponents(typeof(UnityEngine.MonoBehaviour));
                        for (int i = 0; i < list.Length;i++ )
                        {
                            UnityEngine.MonoBehaviour behaviour = list[i] as UnityEngine.MonoBehaviour;
                            if (behaviour is UIItemTempleteData||
                                behaviour is ItemHeadTemplete||
                                behaviour is GameObjectPoolIndication)
                            {
                                continue;
                            }

                            // DestroyImmediate removes the behaviour at once rather than at frame
                            // end, so the lookups later in this call see only the kept components.
                            UnityEngine.Object.DestroyImmediate(behaviour);
                        }

                // The Label child follows showName on both the fresh path and the reuse path.
                go.transform.Find("Label").gameObject.SetActive(showName);
                // On a fresh icon the change result is ignored, because the whole icon is rebound
                // anyway.
                _TrySetCornerInfo(go, leftUp, leftDown, rightUp, rightDownStr);
                itemTemplete = ItemHeadTemplete.Get(go); 
                
                //将 ItemHeadTemplete 添加到最近的 BaseSubPanelComp 控制器管理
                if (parent != null)
                {
                    // The walk climbs from parent until it finds a BaseSubPanelComp that has a
                    // Controller, or until it reaches the window manager root, whose own component
                    // is read on that last step.
                    UnityEngine.Transform t = parent;
                    BaseSubPanelComp panel = t.GetComponent<BaseSubPanelComp>();
                    while ((panel == null ||
                        panel.Controller == null) &&
                        t != cWndManager.Instance.Root.transform)
                    {
                        t = t.parent;
                        panel = t.GetComponent<BaseSubPanelComp>();
                    }
                    if (panel != null)
                    {
                        // The found controller registers the icon with its window.
                        panel.Controller.AddItemToWnd(go);
                    }
                }

                // A fresh icon always gets new data, so it never takes the early return below.
                data = new ItemHeadData();
            }
            else
            {
                go.transform.Find("Label").gameObject.SetActive(showName);
                itemTemplete = ItemHeadTemplete.Get(go);
                data = itemTemplete.GetItemHeadData();
                if (data != null)
                {
                    //相同图标不重设
                    if (!_TrySetCornerInfo(go, leftUp, leftDown, rightUp, rightDownStr) &&
                        data.ItemTemplate == id &&
                        data.ItemType == ((ResValueType)type) &&
                        data.rank == rank &&
                        data.Star == star &&
                        data.grey == grey)
                    {
                        // This early return leaves the icon active and skips the name text, the
                        // UIItemTempleteData fields, the deferred Refresh and the click callback.
                        return go;
                    }
                }
                else
                {
                    // A reused icon that has no stored data is rebound from scratch with a new
                    // record.
                    data = new ItemHeadData();
                }
            }

            if (type == ((int)ResValueType.RES_VALUE_MASTER_PLATE))
            {
                if (amount >= 0)
                {
                    if (baseInfoData != null)
                    {
                        // The nameplate name is wrapped in the colour for its base rank and closed
                        // with NGUI's "[-]" colour end tag.
                        go.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetNameColorByRank(baseInfoData.Rank, SystemType.item) + UICommon.GetTextName(baseInfoData.NameID) + "[-]";
                    }
                }
            }


            // AddReference must run before SetData because the bind step uses the sprite
            // references it looks up.
            if (isRightItem)
            {
                itemTemplete.AddReference();
                data.ItemTemplate = id;
                data.rank = rank;
                data.ItemType = (ResValueType)type;
                data.Star = star;
                data.grey = grey;
                itemTemplete.SetData(data);
                //在没有特殊情况的时候,尽量使用类目字段,这里的set不绑定上面的程序
                UIItemTempleteData item = go.GetComponent<UIItemTempleteData>();
                // Both the resolved and the original id and type are stored, along with the raw
                // amount, which for nameplates can be the -1 or -2 mode value.
                item.Id = id;
                item.OriginId = originId;
                item.Rank = rank;
                item.Type = type;
                item.OriginType = originType;
                item.Star = star;
                item.Amount = amount;
            }
            else
            {
                // In this case no data is set, and the UIItemTempleteData fields keep whatever
                // values they already had.
                HayUtil.Debug.LogError("通用图标无法显示 OriginID:"+originId+" ID:"+id+" OriginType:"+originType+" Type:"+type);
            }
            // The collider is enabled on the reuse path as well, not only for fresh pooled icons.
            var BC2 = go.GetComponent<UnityEngine.BoxCollider>();
            BC2.enabled = true;
            // The icon is hidden and re-shown by the deferred Refresh, which only activates it
            // while IsUsing is true.
            go.SetActive(false);
            go.GetComponent<UIItemTempleteData>().Refresh();
            if (onclickCallBack != null)
            {
                // The sound type passed in is handed to SetClick together with the callback.
                ItemTemplete.SetClick(go, onclickCallBack, effectSoundType);
            }
            return go;
        }

    /// <summary>
    /// Returns true when any visible corner text changed; hiding a label for a null or empty string
    /// does not count as a change.
    /// </summary>
    public static bool _TrySetCornerInfo(UnityEngine.GameObject go,
                                                string leftUp,
                                                string leftDown,
                                                string rightUp,
                                                string rightDown)
    {
        UILabel leftUpLabel = go.transform.Find("LeftUp").GetComponent<UILabel>();
        // Every call sets all four corner labels to font size 22, whether or not their text
        // changes.
        leftUpLabel.fontSize = 22;
        UILabel leftDownLabel = go.transform.Find("LeftDown").GetComponent<UILabel>();
        leftDownLabel.fontSize = 22;
        UILabel rightUpLabel = go.transform.Find("RightUp").GetComponent<UILabel>();
        rightUpLabel.fontSize = 22;
        UILabel rightDownLabel = go.transform.Find("RightDown").GetComponent<UILabel>();
        rightDownLabel.fontSize = 22;
        bool rv = false; 
        if (string.IsNullOrEmpty(leftUp) == false)
        {
            leftUpLabel.gameObject.SetActive(true);
            // Text is rewritten and counted as a change only when it differs, so a label that was
            // hidden and is shown again with the same text does not set rv.
            if (leftUpLabel.text != leftUp)
            {
                rv = true;
                leftUpLabel.text = leftUp;
            }
        }
        else
        {
            // An empty or null string hides the label but leaves its old text in place.
            leftUpLabel.gameObject.SetActive(false);
        }

        if (string.IsNullOrEmpty(leftDown) == false)
        {
            leftDownLabel.gameObject.SetActive(true);
            if (leftDownLabel.text != leftDown)
            {
                rv = true;
                leftDownLabel.text = leftDown;
            }
        }
        else
        {
            leftDownLabel.gameObject.SetActive(false);
        }

        if (string.IsNullOrEmpty(rightUp) == false)
        {
            rightUpLabel.gameObject.SetActive(true);
            if (rightUpLabel.text != rightUp)
            {
                rv = true;
                rightUpLabel.text = rightUp;
            }
        }
        else
        {
            rightUpLabel.gameObject.SetActive(false);
        }

        if (string.IsNullOrEmpty(rightDown) == false)
        {
            rightDownLabel.gameObject.SetActive(true);
            if (rightDownLabel.text != rightDown)
            {
                rv = true;
                rightDownLabel.text = rightDown;
            }
        }
        else
        {
            rightDownLabel.gameObject.SetActive(false);
        }
        // A true result is what makes CreateItemTemplete rebind a reused icon whose data is
        // otherwise unchanged.
        return rv;
    }

    public static UILabel GetRightDownLabel(UnityEngine.GameObject go)
    {
        return go.transform.Find("RightDown").GetComponent<UILabel>();
    }

    public static UISprite GetIcon(UnityEngine.GameObject go)
    {
        // These lookups depend on the icon prefab's child layout: a P_UIItemIcon child that holds
        // Sprite, Texture, SuiPianIcon and Corner objects, plus Label and the four corner labels
        // on the root.
        return go.transform.Find("P_UIItemIcon/Sprite").GetComponent<UISprite>();
    }

    public static string GetName(UnityEngine.GameObject go)
    {
        return go.transform.Find("Label").GetComponent<UILabel>().text;
    }

    public static void SetFrameGrey(UnityEngine.GameObject go)
    {
        // The frame and Di grey helpers use the ItemHeadTemplete on the icon's root object, which
        // CreateItemTemplete keeps when it clears a pooled icon.
        go.GetComponent<ItemHeadTemplete>().SetItemFrameSpriteGrey();
    }

    public static void ResetFrame(UnityEngine.GameObject go)
    {
        go.GetComponent<ItemHeadTemplete>().ResetItemFrameSprite();
    }

    public static UITexture GetTexture(UnityEngine.Transform tra)
    {
        return tra.Find("P_UIItemIcon/Texture").GetComponent<UITexture>();
    }

    public static void SetDiGrey(UnityEngine.GameObject go)
    {
        go.GetComponent<ItemHeadTemplete>().SetItemDiSpriteGrey();
    }

    public static void ResetDi(UnityEngine.GameObject go)
    {
        go.GetComponent<ItemHeadTemplete>().ResetItemDiSprite();
    }

    public static System.Collections.Generic.List<UnityEngine.GameObject> GetCorners(UnityEngine.GameObject go)
    {
        // The Corner objects are collected by UnityAssisstant.GetChildren from the P_UIItemIcon
        // child only.
        return UnityAssisstant.GetChildren(go.transform.Find("P_UIItemIcon").gameObject, "Corner");
    }

    public static UISprite GetSuiPianIcon(UnityEngine.GameObject go)
    {
        return go.transform.Find("P_UIItemIcon/SuiPianIcon").GetComponent<UISprite>();
    }

    /// <summary>
    /// Also on an icon CreateItemTemplete has just hidden (its deferred Refresh shows it again).
    /// </summary>
    public static UIEnitityStarsComponent GetStarsComponent(UnityEngine.GameObject go)
    {
        return go.GetComponentInChildren<UIEnitityStarsComponent>(true);
    }

    public static string GetItemName(UnityEngine.Transform trans)
    {
        // The name comes from the ItemHeadTemplete on trans itself, not from the Label text that
        // GetName reads.
        return trans.GetComponent<ItemHeadTemplete>().GetItemName();
    }

	/// <summary>
	/// Keeps one icon under the UI anchor, preloads 30 into the pool and locks the pool so these
	/// icons are not released with other window resources.
	/// </summary>
	public static void LoadItemTempletes()
	{
		// The anchor is searched for a child with the prefab's name, so a parked icon is created
		// only when no such child is found.
		if (null == cWndManager.Instance.UIAnchorObject.transform.Find("P_UIRoleItemIcon"))
		{
			UnityEngine.GameObject go = NGUIGameObjectPoolManager.Instance.GetObject("P_UIRoleItemIcon", ResType.T_UIWnd);
			// Parenting the icon under the anchor is how AutoFreeItemTempletes finds it later.
			go.transform.parent = cWndManager.Instance.UIAnchorObject.transform;
		}
		NGUIGameObjectPoolManager.Instance.PreLoad("P_UIRoleItemIcon", ResType.T_UIWnd, 30);
		// The lock state is checked first, so a repeated call does not lock the pool again.
		if (NGUIGameObjectPoolManager.Instance.PoolIsLocked("P_UIRoleItemIcon", ResType.T_UIWnd) == false)
		{
			NGUIGameObjectPoolManager.Instance.LockPool("P_UIRoleItemIcon", ResType.T_UIWnd);
		}
	}
	
	/// <summary>
	/// Returns the icon parked by LoadItemTempletes to the pool; does nothing if none is there.
	/// </summary>
	public static void AutoFreeItemTempletes()
	{
        // Transform.Find returns the first matching child, so each call returns at most one parked
        // icon to the pool.
        UnityEngine.Transform item = (cWndManager.Instance.UIAnchorObject.transform.Find("P_UIRoleItemIcon"));
		if (item != null)
        {
			NGUIGameObjectPoolManager.Instance.Discard(item.gameObject);
            
        }
	}
}
