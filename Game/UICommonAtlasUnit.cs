/*
 * Pooled record for one cached atlas: its name, reference count, the time the count last reached
 * zero, and the atlas object. UICommonAtlasModule reads IsUsed and IsTimeOut to decide eviction.
 */
using UnityEngine;

public class UICommonAtlasUnit : iSimpleManagedObjectInterface
{
    public string CommonAtlasName;
    public int CommonAtlasRefCount;

    public UIAtlas CommonAtlasInstance;
    public float CommonAtlasFreeTimeMark = float.MinValue;

    public void MarkUsed()
    {
        ++CommonAtlasRefCount;
    }

    public void MarkDiscard()
    {
        --CommonAtlasRefCount;
        // Extra discards clamp the count at 0, and each one restamps the free time, which pushes
        // eviction later.
        if (CommonAtlasRefCount <= 0)
        {
            CommonAtlasRefCount = 0;
            CommonAtlasFreeTimeMark = UICommonAtlasModule.TimeMark;
        }
    }

    public void DestoryCommonAtlas()
    {
        if (CommonAtlasInstance != null)
        {
            // Unparenting first takes the atlas out of the module's hierarchy at once, since
            // Destroy takes effect only after the current frame's update.
            CommonAtlasInstance.transform.parent = null;
            GameObject.Destroy(CommonAtlasInstance.gameObject);
            CommonAtlasInstance = null;
        }
    }

    public bool IsTimeOut
    {
        get
        {
            // While the free time is still float.MinValue the difference is huge, so an unused
            // unit that was never discarded counts as timed out.
            return
                (!IsUsed) &&
                ((UICommonAtlasModule.TimeMark - CommonAtlasFreeTimeMark) >= UICommonAtlasModule.UICommonAtlasKeepInMemoryTimeLenght);
        }
    }

    public bool IsUsed
    {
        get
        {
            return (CommonAtlasRefCount > 0);
        }
    }

    public bool VerifyCommonAtlas
    {
        get
        {
            return (CommonAtlasInstance != null);
        }
    }


    public static UICommonAtlasUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<UICommonAtlasUnit>(16, 16, 0);
    }

    public static void Discard(UICommonAtlasUnit _unit)
    {
        SimpleObjectPoolManager.Instance.Discard(_unit);
    }

    public override void Reset()
    {
        // Every field is cleared and any atlas still held is destroyed before the base reset.
        DestoryCommonAtlas();

        CommonAtlasName = null;
        CommonAtlasRefCount = 0;
        CommonAtlasFreeTimeMark = float.MinValue;

        base.Reset();            
    }
}
