/*
 * Fills one chat row from a ChatInfo and sizes the row to the message. SetContent picks a layout
 * by comparing the row's own eType with the message's EItemType. Player rows get a channel tag, a
 * name and time line, a head icon and a background sized to the text; message and body rows only
 * set the label text. The row's UIWidget height grows with the text, and for player rows
 * OnFaceFillPost later sets the background width and turns the appear tweens on. A head click
 * shows a notice, sets the private chat target or opens the player check window.
 */
using UnityEngine;
using System;
using WndModuleDefine;

public class UIChatItemComp : MonoBehaviour
{


    /// <summary>
    /// Which layout this row renders; SetContent compares it with the message's EItemType.
    /// </summary>
    public EChatItemType eType;

    public GameObject headContainer;    //头像

    public UILabel channgeName; //频道

    public UILabel playerName;//名字


    public FaceLabel faceLabel; //该标签有处理对话框内容的图片标签替换

    public UISprite contentBg;

    public UILabel contentLabel;

    public UITexture headTexture;

    public UISprite headBackBox;

    public GameObject contentContainer; //背景板，子节点包含聊天对话内容

    /// <summary>
    /// Channel of the shown message, kept for the head click rules.
    /// </summary>
    private EChatChannel SelfChannel;

    private TweenScale ts;

    private TweenAlpha ta;

    /// <summary>
    /// Guards SetContent, so a second call on the same row does not grow the widget height again.
    /// </summary>
    private bool isCalcContainerHeight = false;

    private int OffsetWidth = 25; //表示实际背景板超出字符串的宽度

    private int OffsetHight = 20; //表示实际背景板超出字符串的高度

    /// <summary>
    /// Subtracted from the background height when growing the row, so a background of 44 adds 4 to
    /// the widget height.
    /// </summary>
    private int OffsetContainerHeight = 40;

    private void OnDestroy()
    {
        this.headContainer = null;
        this.channgeName = null;
        this.playerName = null;
        this.faceLabel = null;
        this.contentBg = null;
        this.contentLabel = null;
        this.headTexture = null;
        this.headBackBox = null;
        this.contentContainer = null;
    }

    /// <summary>
    /// 设置物体信息
    /// </summary>
    /// <param name="info"></param>
    public void SetContent(ChatInfo info)
    {
        if (isCalcContainerHeight)
        {
            return;
        }
        isCalcContainerHeight = true;
        ///初始化标签
        SelfChannel = info.chatChannel;
        if (faceLabel != null)
        {
            faceLabel.AwakeInit();
        }
        string channelName = UIDataMgr.Ins.ChatData.GetChatChannelName(info.chatChannel);
        string channelColor = UIDataMgr.Ins.ChatData.GetChatChannelColor(info.chatChannel);
        channgeName.text = channelColor + channelName;
        if (info.EItemType == eType)
        {
            if (eType == EChatItemType.eOthers || eType == EChatItemType.eOwn)
            {
                DateTime dt = ViTickCount.Date(info.sendTime);
                // Fields are not zero-padded, so 5 March at 09:07 shows as 3-5 9:7, wrapped in
                // colour markup.
                String sendTime = string.Format(" [dfbe86]{0}-{1} {2}:{3}[-] ", dt.Month.ToString(), dt.Day.ToString(), dt.Hour.ToString(), dt.Minute.ToString());
                if (eType == EChatItemType.eOthers)
                {
                    UIBindData.AddData(headContainer, info);
                    UIEventListener.Get(headContainer).onClick = OnOtherHeadClick;
                    // Other players' rows show the name and then the time; in the private channel
                    // the line is phrased as spoken to me.
                    playerName.text = info.playerName + "说：" + sendTime;
                    if (info.chatChannel == EChatChannel.ePrivate)
                    {
                        playerName.text = info.playerName + string.Format("对{0}说：", "我") + sendTime;
                    }
                }
                else
                {
                    UIEventListener.Get(headContainer).onClick = OnOwnHeadClick;
                    String targetName = UIDataMgr.Ins.ChatData.GetTargetNameById(info.targetId);
                    // Own rows put the time first; the private form naming the target is used only
                    // when the target name lookup is not empty.
                    playerName.text = sendTime + info.playerName + "说：";
                    if (targetName != string.Empty && info.chatChannel == EChatChannel.ePrivate)
                    {
                        playerName.text = sendTime + info.playerName + string.Format("对{0}说：", targetName);
                    }
                }

                RefreshHead(headContainer, info.playerBaseId);
                faceLabel.IsUrlText = true;
                faceLabel.text = info.content;
                // Background height follows the rendered text: a 24-pixel label gives 44, and the
                // row widget then grows by 44 - 40 = 4.
                contentBg.height = faceLabel.labelText.height + OffsetHight;
                UIWidget widget = base.gameObject.GetComponent<UIWidget>();
                widget.height += contentBg.height - OffsetContainerHeight;
                // Width is set later in OnFaceFillPost, once FaceLabel has filled its text.
                faceLabel.onFillPost = OnFaceFillPost;

            }
            else if (eType == EChatItemType.eMsg)
            {
                faceLabel.text = info.content;
                UIWidget widget = base.gameObject.GetComponent<UIWidget>();
                widget.height += faceLabel.height;
            }
            if (ts == null && contentContainer != null)
            {
                ts = contentContainer.GetComponent<TweenScale>();
            }
            if (ta == null && contentContainer != null)
            {
                ta = contentContainer.GetComponent<TweenAlpha>();
            }

            // Both tweens are turned off here, and for player rows OnFaceFillPost turns them back
            // on after the background is sized.
            if (ta != null)
            {
                ta.enabled = false;
            }
            if (ts != null)
            {
                ts.enabled = false;
            }
        }
        else if (eType == EChatItemType.eBody)
        {
            faceLabel.text = string.Format("[FFE8CA]{0}[-] ：[DFBE86]{1}[-]", info.playerName, info.content);
            UIWidget widget = base.gameObject.GetComponent<UIWidget>();
            widget.height += faceLabel.height;
        }


    }



    #region 一些显示处理

    private void RefreshHead(GameObject go, uint templeteId)
    {
        // Looks up the hero record by template id and loads its icon into the head texture.
        HeroStruct hs = ViSealedDB<HeroStruct>.Data((int)templeteId);
        UICommon.GetTextureByName(headTexture, hs.IconName);
        StarUp su = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(hs.Star);

        headBackBox.gameObject.SetActive(false);
    }

    /// <summary>
    /// 处理标签，已经标签标签内容由FaceLabel全权处理
    /// </summary>
    /// <param name="label"></param>
    private void OnFaceFillPost(FaceLabel label)
    {
        // Background width is the filled text width plus 25, plus 12 more when full-width
        // punctuation appears; a 200-wide text with a full-width comma gives 237.
        int fillWidth = (int)label.RealWidth;
        contentBg.width = fillWidth + OffsetWidth + CalcContainChineseSymbol(label.text);
        ta.enabled = true;
        ts.enabled = true;
    }



    /// <summary>
    /// 计算是否存在中国才的字符
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private int CalcContainChineseSymbol(string str)
    {
        // Returns 12 as soon as any one of these symbols is found and 0 otherwise; the number of
        // matches does not matter.
        string[] cSymbols = { "，", "。", "！", "？", "·", "；", "：", "“", "”", "‘", "’", "【", "】", "《", "》", "、", "（", "）" };
        for (int i = 0; i < cSymbols.Length; i++)
        {
            if (str.Contains(cSymbols[i]))
            {
                return 12;
            }
        }
        return 0;
    }

    #endregion

    /// <summary>
    /// 点击自己的头像时给出提示
    /// </summary>
    private void OnOwnHeadClick(GameObject go)
    {
        UICommon.ShowMessage(80109);
    }

    /// <summary>
    /// 头象被点击之后可以看到详细详情
    /// </summary>
    private void OnOtherHeadClick(GameObject go)
    {
        // Clicking a head in the army channel only shows a notice.
        if (SelfChannel == EChatChannel.eArmy)
        {
            UICommon.ShowMessage(90112290);
            return;
        }
        ChatInfo info = UIBindData.GetData(go) as ChatInfo;

        // In private chat, the click sets the private target on the chat window and does nothing
        // if that window is closed.
        if (SelfChannel == EChatChannel.ePrivate)
        {
            if (AllWndInstance.Instance.ChatMainWndIns.IsOpen())
            {
                AllWndInstance.Instance.ChatMainWndIns.Comp.SetPrivateOtherData((long)info.playerId, info.playerName);
            }
            return;
        }

        // Clicking one's own message in the other channels does nothing.
        if (info.playerId == Player.LocalPlayer.ID)
        {
            return;
        }
        // Opens the player check window, then fills it with a FriendBaseProperty copied field by
        // field from the chat message.
        cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_PlayerCheck);
        FriendBaseProperty data = new FriendBaseProperty();
        data.GuildName = info.guildName;
        data.Info = new GlobalPlayerBriefProperty();
        data.Info.Level = info.playerLevel;
        data.Info.Name = info.playerName;
        data.Info.OffLineTime = info.offLineTime;
        data.Info.PlayerID = info.playerId;
        data.Info.Power = info.power;
        data.Info.ServantTemplateID = info.playerBaseId;
        data.Info.VIP = (byte)info.playerVip;
        data.Info.EquipedBadget = info.badget;
        AllWndInstance.Instance.PlayerCheckWndInstance.Comp.SetData(data, AllWndInstance.Instance.ChatMainWndIns, 301, 202);
    }


}
