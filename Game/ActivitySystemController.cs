/*
 * Creates and registers the activity panel component, and answers whether festival targets 1 or 2
 * have a reward the player has reached but not claimed. It also caches dynamic textures by name,
 * loading each one once, and unloads them all when the window closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivitySystemController : ViewController
{
    private ActivitySystemComp _UILogic = null;
    public ActivitySystemComp UILogic { get { return _UILogic; } }

    private Dictionary<string, Texture> Images = new Dictionary<string, Texture>();

    public ActivitySystemController(WndModuleDefine.WNDMODULE model,string wndName, string prefabName)
        : base(model,wndName, prefabName)
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        // Uses the component on Anchors, adding one if the prefab lacks it, and then registers it
        // as a sub-panel.
        _UILogic = WndRootGameobject.transform.Find("Anchors").GetComponent<ActivitySystemComp>();
        if (_UILogic == null)
        {
            _UILogic = (WndRootGameobject.transform.Find("Anchors")).gameObject.AddComponent<ActivitySystemComp>();
        }
        AddSubPanel(_UILogic);
    }

    /// <summary>
    /// Only targets 1 and 2 are checked. Any other ID, or one missing from festival table 0, gives
    /// false.
    /// </summary>
    public bool CanGet(int target)
    {
        FestivalData fd = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList.Find(a => a.ID == target);
        if (fd == null)
        {
            return false;
        }
        switch (target)
        {
            case 1:
                return GetSevenDay(fd);
            case 2:
                return GetLevelReward(fd);
            default:
                return false;
        }
    }
    /// <summary>
    /// Linear scan of the received list for a record matching both the target ID and the step.
    /// </summary>
    private bool IsGet(int id, int step)
    {
        foreach (var item in Player.LocalPlayer.Property.FestivalReceivedList.Array)
        {
            if (item.Property.TargetID.Value == id
                && step == item.Property.Step.Value)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when some step at or below the login day is unclaimed. For example, login day 3 with
    /// steps 1–7 and steps 1 and 2 received returns true at step 3.
    /// </summary>
    private bool GetSevenDay(FestivalData fd)
    {
        int logDay = (int)Player.LocalPlayer.Property.FestivalInfo.LoginDay;

        for (int i = 0; i < fd.Steps.Count; i++)//步长
        {
            if (fd.Steps[i].Step > logDay) continue;
            if (IsGet(fd.ID, fd.Steps[i].Step)) continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test as GetSevenDay, with the player's level as the limit.
    /// </summary>
    private bool GetLevelReward(FestivalData fd)
    {
        for (int i = 0; i < fd.Steps.Count; i++)
        {
            if (fd.Steps[i].Step > Player.LocalPlayer.Property.Level.Value) continue;
            if (IsGet(fd.ID, fd.Steps[i].Step)) continue;
            return true;
        }
        return false;
    } 

    /// <summary>
    /// Unloads every cached texture and empties the cache before the base class closes the window.
    /// </summary>
    public override void Close()
    {
        foreach (var kvp in Images)
        {
            if (kvp.Value != null)
            {
                Resources.UnloadAsset(kvp.Value as UnityEngine.Object);
            }
        }
        Images.Clear();

        base.Close();
    }
   
    public Texture GetTexture(string imgName)
    {
        if (string.IsNullOrEmpty(imgName))
        {
            return null;
        }
        if (Images.ContainsKey(imgName))
        {
            return Images[imgName];
        }

        // Whatever LoadAsset returns is stored, including null, so a failed load is returned from
        // the cache on later calls instead of being retried.
        Images.Add(imgName, ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(imgName), ResType.T_UIDynamicTexture));
        return Images[imgName];
    }
}
