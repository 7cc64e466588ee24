/// <summary>
/// ShowData takes a loosely typed payload and does nothing unless it is an OtherDetailProperty. It
/// looks up the avatar's UI data, opens the interaction UI on the main window, and converts the
/// table values into a model position, angle and scale. It then passes these, together with the
/// player's identity and levels, to the interaction controller's ShowPlayerData. When no UI data is
/// found, it falls back to an empty prefab and motion and to zero vectors and angle.
/// </summary>
public class InteractionPlayer
{
    public InteractionPlayer()
    {

    }

    ////////////////////更新玩家数据集合////////////////////
    public void ShowData(object Data)
    {
        if (!(Data is OtherDetailProperty))
        {
            return;
        }

        // The main window's display tween is turned off only while that window is active.
        if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            UIMainComponent.displayTweenPlay = false;
        }

        OtherDetailProperty oPlayerData = (OtherDetailProperty)Data;
        ////需要得到怪物的MonsterUIData
        MonsterUIData oUIData = ViSealedXMLDB<MonsterUIDataData>.GetData(0).GetUIData(oPlayerData.Avartar);
        AllWndInstance.Instance.MainWndInstance.Comp.OpenUIInteraction();
       
        /**先计算**/
        string sPrefabName = oUIData == null ? string.Empty : oUIData.PrefabName;
        // Table values are stored in hundredths, so each is divided by 100; for example, a UIPOSX
        // of 150 gives an x of 1.5.
        UnityEngine.Vector3 vPostion = oUIData == null ? UnityEngine.Vector3.zero : new UnityEngine.Vector3(oUIData.UIPOSX / 100.0f, oUIData.UIPOSY / 100.0f, oUIData.UIPOSZ / 100.0f);
        float fAngle = oUIData == null ? 0f : oUIData.UIAngle / 100.0f;
        UnityEngine.Vector3 vScale = oUIData == null ? UnityEngine.Vector3.zero : new UnityEngine.Vector3(oUIData.UIScale / 100.0f, oUIData.UIScale / 100.0f, oUIData.UIScale / 100.0f);
        string sMotion = oUIData == null ? string.Empty : oUIData.UIMotion;

        AllWndInstance.Instance.InteractionControll.UILogic.ShowPlayerData(oPlayerData.PlayerID, oPlayerData.Name, oPlayerData.PlayerDesc, sPrefabName, oPlayerData.Level, oPlayerData.VipLevel, vPostion, fAngle, vScale, sMotion, oPlayerData);
    }
}
