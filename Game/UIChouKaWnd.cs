/*
 * A window controller that takes the UIChouKaComponent on the window root's "Anchors" child,
 * adding one if it is absent, and registers it as a sub panel. Results passed to SetChouKaResult
 * are forwarded to that component. Static helpers read the first CardData record and the local
 * player's control properties to decide whether a free draw exists for card type 1 or type 2.
 */
using UnityEngine;
public class UIChouKaWnd : ViewController
{
    private UIChouKaComponent _comp;
    public UIChouKaWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIChouKaComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // An existing component is reused and a new one is added only when none is found, so
        // WndRootGameobject must already exist when this runs.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChouKaComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChouKaComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetChouKaResult(RewardProperty result)
    {
        // _comp stays null until AddReference runs, and results passed before then are dropped.
        if (_comp != null)
        {
            _comp.SetChouKaResult(result);
        }
    }

    public void ShowReward()
    {

    }

    public static bool HaveFreeChouKa()
    {
        return (HaveJinBiFreeChouKa() || HaveZuanShiFreeChouKa());
    }

    public static bool HaveJinBiFreeChouKa()
    {
        long now = ViTimerInstance.SeverTime;
        NormalCard[] cards = ViSealedXMLHashDB<CardData, CardDataCollect>.Datas[0].NormalSection.NormalCardDatas;
        for (int i = 0; i < cards.Length; ++i)
        {
            if (cards[i].Type == 1)
            {
                // The control property id is 70 plus the card type, so type 1 reads
                // (ControlType)71.
                var result = Player.LocalPlayer.GetControlProperty((ControlType)(70 + cards[i].Type));
                // The draw is free only once server time is past the stored Time and FreeCount
                // exceeds UseCount. For example, FreeCount 1 with UseCount 0 returns true.
                if (now > result.Time)
                {
                    if (cards[i].FreeCount - result.UseCount > 0)
                    {
                        return true;
                    }
                }
                // Only the first card of the matching type is checked, whatever the outcome.
                break;
            }
        }
        return false;
    }

    public static bool HaveZuanShiFreeChouKa()
    {
        long now = ViTimerInstance.SeverTime;
        NormalCard[] cards = ViSealedXMLHashDB<CardData, CardDataCollect>.Datas[0].NormalSection.NormalCardDatas;
        for (int i = 0; i < cards.Length; ++i)
        {
            if (cards[i].Type == 2)
            {
                // Type 2 reads control property (ControlType)72.
                var result = Player.LocalPlayer.GetControlProperty((ControlType)(70 + cards[i].Type));
                if (now > result.Time)
                {
                    if (cards[i].FreeCount - result.UseCount > 0)
                    {
                        return true;
                    }
                }
                break;
            }
        }
        return false;
    }

}
