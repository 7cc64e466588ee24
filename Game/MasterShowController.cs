/*
 * Drives a statue display in the scene. On wake it registers itself with the MasterShowMgr
 * singleton and calls GetZhuZaiZhengHonourAvatar for the local player, and Start finds the child
 * "Cube" for the click collider and the statue material. SetMasterShowStatue loads the hero model
 * as a child, places it from pose data and moves every material onto a statue shader textured from
 * the cube's material. Pick code can then use IsHit to test whether a clicked object is this
 * statue's collider.
 */
using UnityEngine;

/// <summary>
/// 主宰参拜点
/// </summary>
public class MasterShowController : MonoBehaviour
{
    private Collider _collider;

    private GameObject _avatarObj;

    private Material _statueMat = null;
    
    public Collider Collider
    {
        get { return _collider; }
    }

    public GameObject AvatarObj
    {
        get { return _avatarObj; }
    }

    void Awake()
    {
        // Registering in Awake and clearing in OnDestroy means the manager's reference points only
        // at a live controller.
        MasterShowMgr.Ins.MasterShowController = this;
        PlayerClientCellInvoker.GetZhuZaiZhengHonourAvatar(Player.LocalPlayer);
    }

    void OnEnable()
    {
        if (_avatarObj != null)
        {
            // Replays the statue state each time the object is re-enabled, because the avatar
            // object is kept between enables.
            _avatarObj.GetComponent<Animator>().Play(MasterShowMgr.Show);
        }
    }

    void OnDestroy()
    {
        MasterShowMgr.Ins.MasterShowController = null;
    }

    void Start()
    {
        Transform cubeTransform = transform.Find("Cube");
        if (cubeTransform != null)
        {
            _collider = cubeTransform.GetComponent<Collider>();
            Renderer _renderer = cubeTransform.GetComponent<Renderer>();
            if (_renderer != null)
            {
                // Reading the material property gives this renderer its own material instance; its
                // main texture becomes the detail texture of every statue material.
                _statueMat = _renderer.material;
            }
        }
        if (_collider == null)
        {
            HayUtil.Debug.LogError("呼叫大哥，主宰参拜无点击BOX，找大哥在主城加一下");
        }
        else
        {
            // Only the collider's object is moved to the neutral pick layer; a missing cube,
            // collider or material is only logged.
            _collider.gameObject.layer = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerIndex;
        }
        if (_statueMat == null)
        {
            HayUtil.Debug.LogError("呼叫大哥，主宰参拜无雕像材质，找大哥在主城加一下");
        }
    }

    void Update()
    {
    }

    public void SetMasterShowStatue(ZhuZaiZhengHonourAvatarInfo info)
    {
        // Rebuilds only when the show id differs from the stored Info or no avatar exists yet; an
        // unchanged id with a live avatar just updates Info.
        if (MasterShowMgr.Ins.Info.ShowID != info.ShowID || _avatarObj == null)
        {
            GameObject.Destroy(_avatarObj);
            int heroid = info.ShowID;
            if (heroid == 0)
            {
                // An id of 0 falls back to the configured default, ConstValue.SetImageShow.
                heroid = ConstValue.SetImageShow.Value;
            }
            HeroStruct hstru = ViSealedDB<HeroStruct>.Data(heroid);
            ZhuZaiPoseData statueData = ViSealedXMLHashDB<ZhuZaiPoseData, ZhuZaiPoseDataCollect>.Data(heroid);
            if (statueData == null)
            {
                HayUtil.Debug.LogError("呼叫阿甲，ZhuZaiPoseData内无英雄ID：" + heroid);
            }
            // If either lookup fails, the old avatar has already been destroyed and nothing
            // replaces it, so the next call with the same id tries again because _avatarObj is
            // null.
            if (hstru != null && statueData != null)
            {
                _avatarObj = ResourceMoudle.LoadGameObject(hstru.PrefabName, UICommon.QueryUIShowModeResType(hstru.PrefabName));
                if (_avatarObj == null)
                {
                    HayUtil.Debug.LogError("呼叫阿甲，无对应英雄模型，ID：" + heroid);
                    return;
                }
                _avatarObj.SetActive(true);
                _avatarObj.transform.parent = transform;

                // Pose data is stored in hundredths: a position of 150 becomes 1.5 units, an angle
                // of 9000 becomes 90 degrees, and a scale of 100 keeps the size at 1.
                _avatarObj.transform.localPosition = new Vector3(statueData.StatuePosition_X / 100.0f, statueData.StatuePosition_Y / 100.0f, statueData.StatuePosition_Z / 100.0f);
                _avatarObj.transform.localEulerAngles = new Vector3(statueData.StatueAngle_X / 100.0f, statueData.StatueAngle_Y / 100.0f, statueData.StatueAngle_Z / 100.0f);
                _avatarObj.transform.localScale = Vector3.one * (statueData.StatueScale / 100.0f);
                _avatarObj.name = "Role";
                _avatarObj.GetComponent<Animator>().Play(MasterShowMgr.Show);
                EyeSwitchController _esc = _avatarObj.GetComponentInChildren<EyeSwitchController>();
                if (_esc != null)
                {
                    _esc.gameObject.SetActive(false);
                }

                SkinnedMeshRenderer[] rs = _avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>();
                float[] DefaultArrayColorAndRimPower = new float[] { 0.08f, 0.05f, 0.5f };
                float[] EquipArrayColorAndRimPower = new float[] { -0.17f, 0.16f, 0.5f };
                // The first material to get the statue look receives the default contrast and rim
                // values and every later one receives the equip values; StatueReverse decides
                // whether that walk starts at the first or the last material.
                bool isEquip = false;
                if (statueData.StatueReverse == 0)
                {
                    for (int i = 0; i < rs.Length; ++i)
                    {
                        // The materials property returns this renderer's own instances, so these
                        // edits do not touch shared assets.
                        Material[] ms = rs[i].materials;
                        for (int j = 0; j < ms.Length; ++j)
                        {
                            ms[j].shader = Shader.Find("<<Haymaker>>/MobileUnlit/Statue");
                            // Without the cube's material the shader is still swapped, but no
                            // texture or values are set and isEquip stays false.
                            if (_statueMat != null)
                            {
                                ms[j].SetTexture("_DetailTex", _statueMat.mainTexture);
                                if (isEquip == true)
                                {
                                    ms[j].SetFloat("_ContrastBegin", EquipArrayColorAndRimPower[(int)eNumerical.ZERO]);
                                    ms[j].SetFloat("_ContrastEnd", EquipArrayColorAndRimPower[(int)eNumerical.ONE]);
                                    ms[j].SetFloat("_RimPower", EquipArrayColorAndRimPower[(int)eNumerical.TWO]);
                                }
                                else
                                {
                                    isEquip = true;
                                    ms[j].SetFloat("_ContrastBegin", DefaultArrayColorAndRimPower[(int)eNumerical.ZERO]);
                                    ms[j].SetFloat("_ContrastEnd", DefaultArrayColorAndRimPower[(int)eNumerical.ONE]);
                                    ms[j].SetFloat("_RimPower", DefaultArrayColorAndRimPower[(int)eNumerical.TWO]);
                                }

                            }
                        }
                    }
                }
                else
                {
                    for (int i = rs.Length - 1; i >= 0; --i)
                    {
                        Material[] ms = rs[i].materials;
                        for (int j = ms.Length - 1; j >= 0; --j)
                        {
                            ms[j].shader = Shader.Find("<<Haymaker>>/MobileUnlit/Statue");
                            if (_statueMat != null)
                            {
                                ms[j].SetTexture("_DetailTex", _statueMat.mainTexture);
                                if (isEquip == true)
                                {
                                    ms[j].SetFloat("_ContrastBegin", EquipArrayColorAndRimPower[(int)eNumerical.ZERO]);
                                    ms[j].SetFloat("_ContrastEnd", EquipArrayColorAndRimPower[(int)eNumerical.ONE]);
                                    ms[j].SetFloat("_RimPower", EquipArrayColorAndRimPower[(int)eNumerical.TWO]);
                                }
                                else
                                {
                                    isEquip = true;
                                    ms[j].SetFloat("_ContrastBegin", DefaultArrayColorAndRimPower[(int)eNumerical.ZERO]);
                                    ms[j].SetFloat("_ContrastEnd", DefaultArrayColorAndRimPower[(int)eNumerical.ONE]);
                                    ms[j].SetFloat("_RimPower", DefaultArrayColorAndRimPower[(int)eNumerical.TWO]);
                                }
                            }
                        }
                    }
                }
                // Cancelling first means repeated calls leave only one pending run, and the zero
                // delay runs the shadow change later rather than right away.
                CancelInvoke("_SetShadowCastingMode");
                Invoke("_SetShadowCastingMode", 0);
            }
        }
        // Info is stored even when the rebuild was skipped or a lookup failed, but not after the
        // early return for a missing model, so that case retries on the next call.
        MasterShowMgr.Ins.Info = info;
    }

    void _SetShadowCastingMode()
    {
        // Turns off shadow casting on every skinned renderer of the avatar, and does nothing if
        // the avatar has been destroyed in the meantime.
        if (_avatarObj != null)
        {
            SkinnedMeshRenderer[] rs = _avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < rs.Length; ++i)
			{
				rs[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
        }
    }

    /// <summary>
    /// True only when a collider exists and hit is exactly its game object; a child of that object
    /// does not count.
    /// </summary>
    public bool IsHit(GameObject hit)
    {
        if (_collider != null)
        {
            return (_collider.gameObject == hit);
        }
        return false;
    }
}
