/*
 * Base for activity panels: Unity's Awake calls the subclass's AddReference and OnDestroy calls
 * RemoveReference, so each subclass pairs its setup with matching teardown.
 */
using UnityEngine;

public abstract class ActivityBase : MonoBehaviour
{
    #region Framework Use
    public LuaViewController activitySystemView { get { return ViLua.GetLuaView("ActivitySystemWnd"); } }
    #endregion

    void Awake()
    {
        AddReference();
    }

    void OnDestroy()
    {
        RemoveReference();
    }

    public abstract void AddReference();

    public abstract void RemoveReference();

    public abstract void Init(object data);

    public abstract void ReSetData(object data);
}
