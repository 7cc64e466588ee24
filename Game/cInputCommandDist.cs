/*
 * Maps a screen point to a clicked character. _PickRole casts a ray from the main camera against
 * the pick layers, then finds the non-local character whose root holds the hit collider.
 * IsClickRole only tests the result, and ClickRole passes that character's ID on; both get nothing
 * while clicks are off or no main camera exists.
 */
using UnityEngine;

/// <summary>
/// 场景点击的分发: 从屏幕点击点向场景打射线, 点中NPC或其它玩家的角色时交给LocalPlayerControler处理.
/// ResponseClickEvent为false时(剧情等)场景中的物件不响应点击.
/// </summary>
public class cInputCommandDist
{
    private static cInputCommandDist _Instance;

    public static cInputCommandDist Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new cInputCommandDist();
            }
            return _Instance;
        }
    }

    public bool ResponseClickEvent = true;

    public void Init()
    {
        ResponseClickEvent = true;
    }

    /// 屏幕点是否点中了一个可点击的角色(本地玩家自己不算).
    public bool IsClickRole(Vector2 screenPoint)
    {
        return _PickRole(screenPoint) != null;
    }

    public void ClickRole(Vector2 screenPoint)
    {
        iCharacterControllerBaseInterface role = _PickRole(screenPoint);
        if (role != null)
        {
            LocalPlayerControler.Instance.OnClickNPC(role.mCharacterID);
        }
    }

    private iCharacterControllerBaseInterface _PickRole(Vector2 screenPoint)
    {
        if (!ResponseClickEvent || Camera.main == null)
        {
            return null;
        }
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
        RaycastHit hitInfo;
        int mask = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerMask | UnityLayerAndTags.mUnityLayer_Player_pick_LayerMask;
        // Only the nearest hit on these layers counts, so a closer collider on them hides a
        // character behind it.
        if (!Physics.Raycast(ray, out hitInfo, Mathf.Infinity, mask))
        {
            return null;
        }
        // 点中的碰撞体挂在角色根节点之下.
        for (int i = 0; i < cCharacterManager.All.Count; i++)
        {
            iCharacterControllerBaseInterface role = cCharacterManager.All[i];
            // Skips empty entries, the local player (compared by reference) and characters that
            // have no root object.
            if (role == null || (object)role == cCharacterManager.Player || role.mCharacterRootGameObjectRef == null)
            {
                continue;
            }
            // Walks up from the hit collider's transform; the first character in All whose root is
            // that transform or one of its ancestors wins.
            for (Transform t = hitInfo.transform; t != null; t = t.parent)
            {
                if (t == role.mCharacterRootGameObjectRef.transform)
                {
                    return role;
                }
            }
        }
        return null;
    }
}
