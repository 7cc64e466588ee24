/*
 * Shows one seat of a sky-monster room roster. Show reads the member at a given index from the
 * shared room data, fills in the labels and icons, and loads that member's hero model under
 * ModelContainer. For another player who is unconnected, it runs a countdown by rescheduling
 * OnTimerCallback once per second with Invoke, and the count carries over between Show calls until
 * Clear or Reset zeroes it. ShowQiPao shows a chat bubble only when the message's player id
 * matches the member at the index last passed to Show. Hide stops only the countdown; it leaves
 * the model and any bubble timers alone.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UISkyMonsterPlayerTemplateView : MonoBehaviour
{
    public UISprite PedestalBg;

    public GameObject ContentContainer;
    public GameObject ModelContainer;
    public GameObject QiPaoContainer;
    public UILabel LblQiPao;
    public GameObject InfoContainer;
    public UISprite Element;
    public UISprite Job;
    public UILabel LblHeroName;
    public GameObject PlayerNameContainer;
    public UILabel LblPlayerName;
    public UILabel LblServerName;
    public GameObject StateContainer;
    public UISprite StateIcon;

    public UITableHorizontal RemainTimeContainerTable;
    public UILabel LblRemainTime;

    public UILabel LblShangZhenHeroPrompt;

    /// <summary>
    /// Paired with mAvatarObj so LoadHeroModel can skip reloading the prefab that is already shown;
    /// empty means nothing is loaded.
    /// </summary>
    private string mPrefabName = string.Empty;
    /// <summary>
    /// Seconds left in the countdown; zero makes the next Show reload it from
    /// ConstValue.WaitSureTime.
    /// </summary>
    private int mRemainTime;
    private GameObject mAvatarObj;
    /// <summary>
    /// Stays -1 until Show is first called, and ShowQiPao ignores every message while it is -1.
    /// </summary>
    private int Index = -1;

    /// <summary>
    /// Stops the countdown, destroys the model and forgets its prefab name, so the next
    /// LoadHeroModel always loads the prefab again.
    /// </summary>
    public void Clear()
    {
        mRemainTime = 0;
        CancelInvoke("OnTimerCallback");

        if (mAvatarObj != null)
        {
            UnityEngine.Object.Destroy(mAvatarObj);
            mAvatarObj = null;
        }

        mPrefabName = string.Empty;
    }

    /// <summary>
    /// Only zeroes the countdown so the next Show starts it at full length; the model and any
    /// pending timer stay.
    /// </summary>
    public void Reset()
    {
        mRemainTime = 0;
    }

    public void Show(int index,int rank)
    {
        Index = index;

        // Cancelling first keeps a single one-second chain when Show is called again; otherwise
        // each call would add a chain and the count would fall faster.
        CancelInvoke("OnTimerCallback");

        //1： 初始化倒计时时间
        if (mRemainTime == 0)
        {
            mRemainTime = ConstValue.WaitSureTime.Value;
        }
        NGUITools.SetActive(gameObject, true);

        // An index at or past the member count is an empty seat, handled by EmptyDataWhen.
        int member_count = UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List.Count;
        if (index < member_count)
        {
            ContentContainer.SetActive(true);
            RoomMemberClient member = UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List[index];
            eSkyMonsterPlayerState state = (eSkyMonsterPlayerState)member.State;
            LblPlayerName.text = member.PlayerName;
            LblServerName.text = member.ServerName;

            // Any state other than eUnconnect and eUnready gets the third sprite.
            StateIcon.spriteName = (state == eSkyMonsterPlayerState.eUnconnect) ? "WeiLianJie" : (state == eSkyMonsterPlayerState.eUnready) ? "WeiZhunBei" : "YiZhunBei";

            // The local player's seat is found by comparing names, and it never shows the
            // countdown.
            if (member.PlayerName == Player.LocalPlayer.Name)
            {
                LblPlayerName.color = UICommon.GetColorByNum(255, 221, 35);
                PedestalBg.spriteName = "FaZheng_1";

                if (member.HeroInfo.TemplateId == 0)
                {
                    LblShangZhenHeroPrompt.gameObject.SetActive(true);
					LblShangZhenHeroPrompt.text = UICommon.GetTextName(90112850);
                }
                else
                {
                    LblShangZhenHeroPrompt.gameObject.SetActive(false);
                }

                RemainTimeContainerTable.gameObject.SetActive(false);
            }
            else
            {
                LblPlayerName.color = UICommon.GetColorByNum(255, 232, 202);
                PedestalBg.spriteName = "FaZheng_2";
                LblShangZhenHeroPrompt.gameObject.SetActive(false);

                // Only other members who are unconnected get a countdown; the first tick comes one
                // second later and OnTimerCallback keeps rescheduling itself.
                if (state == eSkyMonsterPlayerState.eUnconnect)
                {
                    RemainTimeContainerTable.gameObject.SetActive(true);
                    LblRemainTime.text = GetRemainTimeStr();
                    RemainTimeContainerTable.repositionNow = true;

                    Invoke("OnTimerCallback", 1.0f);
                }
                else
                {
                    RemainTimeContainerTable.gameObject.SetActive(false);
                }
            }

            // The server name takes whichever player-name color was chosen above.
            LblServerName.color = LblPlayerName.color;
            HeroStruct hero_struct = ViSealedDB<HeroStruct>.GetData(member.HeroInfo.TemplateId);

            // Without a hero record, the info and model containers are hidden together with
            // whatever they hold.
            if (hero_struct == null)
            {
                InfoContainer.SetActive(false);
                ModelContainer.SetActive(false);
                return;
            }
            ModelContainer.SetActive(true);
            InfoContainer.SetActive(true);


            // "[-]" closes the NGUI color tag that the rank color prefix opens.
            LblHeroName.text = string.Format("{0}{1}[-]",
                   UICommon.GetNameColorByRank(rank, SystemType.item), UICommon.GetTextName(hero_struct.NameID));

            Element.spriteName = UICommon.GetHeroElementSpr(hero_struct.ElementType);
            Job.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)hero_struct.DefinitionType);
            LoadHeroModel(hero_struct);
        }
        else
        {
            EmptyDataWhen();
        }
    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
        CancelInvoke("OnTimerCallback");
    }


    #region misc
    /// <summary>
    /// Returns early when the requested prefab is already shown; otherwise it loads the prefab,
    /// parents it under ModelContainer, sets its pose, scale and NGUI layer, and plays "Show".
    /// </summary>
    void LoadHeroModel(HeroStruct hero_struct)
    {
        if (mAvatarObj != null)
        {
            if (mPrefabName == hero_struct.PrefabName)
            {
                return;
            }

            if (mAvatarObj != null)
            {
                UnityEngine.Object.Destroy(mAvatarObj);
            }
        }



        GameObject obj_prefab = ResourceMoudle.LoadGameObject(hero_struct.PrefabName, UICommon.QueryUIShowModeResType(hero_struct.PrefabName));
        mAvatarObj = obj_prefab;
        mPrefabName = hero_struct.PrefabName;
        obj_prefab.SetActive(true);
        obj_prefab.transform.parent = ModelContainer.transform;

        obj_prefab.transform.localPosition = new Vector3(0f,-170f, -250f);
        obj_prefab.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        // For example, a UIScale of 2 gives a local scale of 1.5 on each axis.
        obj_prefab.transform.localScale = Vector3.one * hero_struct.UIScale * 0.75f;

        obj_prefab.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
        obj_prefab.name = "Role";

        // Passing true also collects renderers on inactive children.
        SkinnedMeshRenderer[] skinned_mesh_render_array = obj_prefab.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        foreach (SkinnedMeshRenderer skinned_mesh_render in skinned_mesh_render_array)
        {
            skinned_mesh_render.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;

            SetLayerRecursively(obj_prefab, UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex);
        }

        // The prefab root must carry an Animator for the "Show" animation to play.
        Animator animator = obj_prefab.GetComponent<Animator>();

        animator.Play("Show");
    }

    /// <summary>
    /// Sets the layer on obj and then on every descendant, depth first.
    /// </summary>
    void SetLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            Transform child = obj.transform.GetChild(i);
            SetLayerRecursively(child.gameObject, value);
        }
    }

    #endregion

    /// <summary>
    /// For example, 125 seconds gives "02:05"; minutes are not capped, so 6000 gives "100:00".
    /// </summary>
    string GetRemainTimeStr()
    {
        int minutes = mRemainTime / 60;
        int seconds = mRemainTime % 60;

        return String.Format("{0}:{1}", minutes.ToString("00"), seconds.ToString("00"));
    }

    /// <summary>
    /// The value is clamped at zero and rescheduling stops at zero, which leaves "00:00" on screen.
    /// </summary>
    void OnTimerCallback()
    {
        mRemainTime--;
        mRemainTime = Math.Max(mRemainTime, 0);
        LblRemainTime.text = GetRemainTimeStr();
        RemainTimeContainerTable.repositionNow = true;

        if (mRemainTime > 0)
        {
            Invoke("OnTimerCallback", 1.0f);
        }
    }

    /// <summary>
    /// An empty seat hides its content and model and uses the second pedestal sprite; the avatar
    /// object itself is kept.
    /// </summary>
    void EmptyDataWhen() 
    {
        ContentContainer.SetActive(false);
        ModelContainer.SetActive(false);
        PedestalBg.spriteName = "FaZheng_2";
    }

    public void ShowQiPao(ChatInfo Info) 
    {
        if (Index != -1)
        {
            int member_count = UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List.Count;
            if (Index < member_count)
            {
                // The member's PlayerID is compared with the message's playerId cast to long.
                if (UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.List[Index].PlayerID == (long)Info.playerId)
                {
                    // A bubble that is already visible is reset and hidden at once, so the new
                    // message pops in again.
                    if (QiPaoContainer.activeSelf)
                    {
                        CancelInvoke("SetFalseQiPao");
                        QiPaoContainer.GetComponent<TweenScale>().ResetToBeginning();
                        QiPaoContainer.SetActive(false);
                    }
                    else
                    {
                        CancelInvoke("SetFalseQiPao");
                    }

                    // Restarting the 0.2 second delay means several messages inside it show only
                    // once, with the latest text.
                    CancelInvoke("ShowQipaoJieZou");
                    Invoke("ShowQipaoJieZou", 0.2f);

                    LblQiPao.text = Info.content;
                    // The hide timer starts from this call and not from the pop-in, so the bubble
                    // stays visible for about 2.8 seconds.
                    Invoke("SetFalseQiPao", 3.0f);
                }
            }
        }
    }

    /// <summary>
    /// Activates the bubble and plays its scale tween forward.
    /// </summary>
    void ShowQipaoJieZou()
    {
        QiPaoContainer.SetActive(true);
        QiPaoContainer.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// Resetting the tween lets the next ShowQipaoJieZou animate from the beginning.
    /// </summary>
    void SetFalseQiPao() 
    {
        QiPaoContainer.GetComponent<TweenScale>().ResetToBeginning();
        QiPaoContainer.SetActive(false);
    }
}
