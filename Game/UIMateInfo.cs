/*
 * Drives a partner detail panel. SetData writes the name, level, power and fragment progress. It
 * also shows the partner's 3D model through a camera that renders into a RenderTexture displayed
 * on a UITexture. The last MateCommonInfo given to SetData is kept in _info, and the button
 * handlers read it, so SetData must run before any button is pressed. Combine and quality-up send
 * requests through PlayerClientCellInvoker. Level-up and quality-up first check local limits and
 * then play a one-second effect, and while that effect is active a repeated click is ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMateInfo : MonoBehaviour
{

    public UIAtlas NormalAtlas;
    public UIAtlas GrayAtlas;

    UILabel _nameLab;
    UILabel _levelLab;
    UILabel _powerLab;
    UILabel _attackLab;
    UILabel _typeLab;
    UILabel _maxlvLab;
    UILabel _defenseLab;
    UILabel _bloodLab;
    UILabel _fragLab;
    UILabel _waterLab;
    UILabel _combinLab;

    GameObject _fragBtn;
    GameObject _waterBtn;
    GameObject _combinBtn;
    GameObject _upLvBtn;
    GameObject _messageBtn;
    GameObject _upskillBtn;
    GameObject _player;
    GameObject _equipItem;
    GameObject _upEffect;
    GameObject _upStageEffect;

    UISprite _typeIcon;
    UISlider _fragSlider;
    UISlider _waterSlider;

    UITexture _uiTexture;
    RenderTexture _renderTexture;

    Camera _camera;


    UIGrid _equipGrid;

    List<GameObject> skills = new List<GameObject>();

    MateCommonInfo _info;

    /// <summary>
    /// Model instances keyed by prefab name, so each prefab is loaded once and reused; switching
    /// partners only changes which cached model is active.
    /// </summary>
    Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();
    
    void Awake()
    {
        _typeIcon = transform.Find("TopName/Type").GetComponent<UISprite>();
        _nameLab = transform.Find("TopName/MateName").GetComponent<UILabel>();
        _levelLab = transform.Find("TopName/MateLv").GetComponent<UILabel>();
        _powerLab = transform.Find("Power/PowerValue").GetComponent<UILabel>();
        _fragLab = transform.Find("FragCnt/SuiPian/Label").GetComponent<UILabel>();
        _waterLab = transform.Find("Water/water/Label").GetComponent<UILabel>();
        _combinLab = transform.Find("Combine/Caption").GetComponent<UILabel>();
        _fragBtn = transform.Find("FragCnt/AddIcon").gameObject;
        _waterBtn = transform.Find("Water/AddIcon").gameObject;
        _combinBtn = transform.Find("Combine").gameObject;
        _upLvBtn = transform.Find("UpLevel").gameObject;
        _messageBtn = transform.Find("MessageBtn").gameObject;
        _upskillBtn = transform.Find("UpSkillBtn").gameObject;
        _equipItem = transform.Find("equipTemplate").gameObject;
        _upEffect = transform.Find("TopName/Effect_SkillUpgrade").gameObject;
        _upStageEffect = transform.Find("LeftModel/Effect_Partner_LevelUp").gameObject;

        _equipGrid = transform.Find("Equips/Grid").GetComponent<UIGrid>();
        _fragSlider = transform.Find("FragCnt/SuiPian").GetComponent<UISlider>();
        _waterSlider = transform.Find("Water/water").GetComponent<UISlider>();
        _uiTexture = transform.Find("LeftModel/Texture").GetComponent<UITexture>();
        _camera = transform.Find("LeftModel/MateCamera").GetComponent<Camera>();


        // The effects start hidden. Their activeSelf later serves as the busy flag checked by
        // _CanNotUp and _CanNotUpState, so they must begin inactive or the first click would be
        // refused.
        _equipItem.SetActive(false);
        _upEffect.SetActive(false);
        _upStageEffect.SetActive(false);

        UIEventListener.Get(_upLvBtn).onClick = _UpLevel;
        UIEventListener.Get(_messageBtn).onClick = _DetailMessage;
        UIEventListener.Get(_upskillBtn).onClick = _UpSkillLevel;
        UIEventListener.Get(_waterBtn).onClick = _ShowWater;
    }

    public void SetData(MateCommonInfo info, bool delay = false)
    {
        // With delay set, the name and level are filled 0.6 seconds later by _DelayShowChange,
        // together with a level-up sound, while every field below updates at once.
        if (delay)
        {
            StartCoroutine(_DelayShowChange(info));
        }
        else
        {
            GetLabColor(_nameLab, info.Quality).text = string.Format("{0}", info.Name);
            // A level of 0 is displayed as 1.
            GetLabColor(_levelLab, info.Quality).text = string.Format(UICommon.GetTextName(15643), info.Level == 0 ? 1 : info.Level);
        }

        _powerLab.text = string.Format("{0}", info.Power);
        _fragLab.text = string.Format("{0}/{1}", info.Frag, info.Needfrag);

        // The fill ratio is clamped to 1 once fragments exceed the need: Frag 3 of Needfrag 10
        // gives 0.3, and Frag 12 of 10 gives 1.
        _fragSlider.value = info.Frag > info.Needfrag ? 1f : (float)info.Frag / (float)info.Needfrag;
        // The foreground child is hidden at a value of 0, so an empty bar shows no fill sliver.
        _fragSlider.transform.FindChild("foreground").gameObject.SetActive(_fragSlider.value > 0f);

        _ChangeModel((uint)info.TemplateID, info.Prefab, info.Locked);
        // The combine button is rebound on every call: combine while locked, quality-up otherwise.
        UIEventListener.Get(_combinBtn).onClick = info.Locked ? (UIEventListener.VoidDelegate)_ComBine : _QualityUp;
        _combinLab.text = info.Locked ? "合成" : "进阶";
        // Level-up is greyed out for locked partners; _UpLevel repeats the Locked check on its
        // own.
        _upLvBtn.GetComponent<UIButton>().isEnabled = !info.Locked;
        

        _typeIcon.spriteName = _GetType(info.Type);

        // Stored after the widgets are drawn; every button handler reads _info for its checks and
        // request IDs.
        _info = info;
    }

    IEnumerator _DelayShowChange(MateCommonInfo info)
    {
        yield return new WaitForSeconds(0.6f);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)SoundDefine.SOUND_LEVEL_UP], 150, 1);
        GetLabColor(_nameLab, info.Quality).text = string.Format("{0}", info.Name);
        GetLabColor(_levelLab, info.Quality).text = string.Format(UICommon.GetTextName(15643), info.Level == 0 ? 1 : info.Level);
    }

    /// <summary>
    /// Maps the type codes 0 to 3 to the type icon's sprite name; any other code yields an empty
    /// sprite name.
    /// </summary>
    string _GetType(int type)
    {
        switch (type)
        {
            case 0:
                return "gongji"; // 攻击
            case 1:
                return "fangyu"; // 防御
            case 2:
                return "fuzhu"; // 辅助
            case 3:
                return "kongzhi"; //控制
            default:
                return string.Empty;
        }
    }

    string _Type(int type)
    {
        switch (type)
        {
            case 0:
                return "攻击型"; // 攻击
            case 1:
                return "防守型"; // 防御
            case 2:
                return "辅助型"; // 辅助
            case 3:
                return "控制型"; //控制
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Colours the label by quality code and returns the same label, so the caller can set its text
    /// in one expression; code 4, and every code outside 0 to 3, fall to yellow.
    /// </summary>
    UILabel GetLabColor(UILabel lab, int quality)
    {
        switch (quality)
        {
            case 0:
                lab.color = Color.white;
                return lab;
            case 1:
                lab.color = Color.green;
                return lab;
            case 2:
                lab.color = Color.blue;
                return lab;
            case 3:
                lab.color = Color.magenta;
                return lab;
            case 4:
                lab.color = Color.yellow;
                return lab;
            default:
                lab.color = Color.yellow;
                return lab;
        }
    }

    string GetString(int quality)
    {
        string str = string.Empty;
        switch (quality)
        {
            case 0:
                str = "白品开启";
                break;
            case 1:
                str = "绿品开启";
                break;
            case 2:
                str = "蓝品开启";
                break;
            case 3:
                str = "紫品开启";
                break;
        }
        return str;
    }

    /// <summary>
    /// Loads the prefab on first use and caches it, then hides every other cached model. It parents
    /// the chosen model under the preview camera at a fixed offset and rotation, and rebuilds the
    /// 230x260 render target that feeds _uiTexture.
    /// </summary>
    void _ChangeModel(uint idx, string name, bool isLock)
    {
        if (!_models.ContainsKey(name))
        {
            _models.Add(name, ResourceMoudle.LoadGameObject(name, ResType.T_DynamicUIPrefab));
        }
        foreach (var each in _models)
        {
            if (!name.Equals(each.Key))
                each.Value.SetActive(false);
        }

        _player = _models[name];
        // Parenting to the camera makes the fixed local position and rotation place the model in
        // front of the lens regardless of where the camera sits.
        _player.transform.parent = _camera.transform;
        _player.transform.localPosition = new Vector3(0, -350, 1520);
        _player.transform.localRotation = Quaternion.Euler(new Vector3(10, -180, 0));

        _player.gameObject.SetActive(true);

        float factor = cCharacterManager.Instance.GetCharacterCameraFactor(idx);
        PlayAction(name);

        // The old texture is detached from the camera before it is released and destroyed, so the
        // camera never targets a destroyed texture; a new one is made on every call.
        if (_renderTexture != null)
        {
            _camera.targetTexture = null;
            _renderTexture.Release();
            Destroy(_renderTexture);
        }
        _renderTexture = new RenderTexture(230, 260, 16);
        _renderTexture.isPowerOfTwo = false;
        _camera.targetTexture = _renderTexture;
        _uiTexture.mainTexture = _renderTexture;

        ////绑定模型和Camera到RenderTexture，然后绑定RenderTexture到ui上，完成
        _uiTexture.material.shader = isLock ? Shader.Find("Unlit/Transparent Greyed") : Shader.Find("Unlit/Transparent Colored");
        // ResetAspect makes the camera take its aspect from the newly assigned 230x260 target.
        _camera.renderingPath = RenderingPath.Forward;
        _camera.clearFlags = CameraClearFlags.SolidColor;
        _camera.fieldOfView = 35;
        _camera.ResetAspect();
    }

    /// <summary>
    /// Plays the ToMap state when the model has an Animator, with root motion off so the animation
    /// cannot shift the model from its set position.
    /// </summary>
    void PlayAction(string roleName)
    {
        Animator anim = _player.GetComponent<Animator>();
        if (anim != null)
        {
            anim.applyRootMotion = false;
            anim.Play("ToMap");
        }
    }

    IEnumerator PlayIdle(Animator anim, float animLength)
    {
        yield return new WaitForSeconds(animLength);
        anim.Play("Idle");
    }

    /// <summary>
    /// Bound only while the partner is locked. With fewer fragments than needed, it shows a notice
    /// and stops; otherwise it sends the combine request for the template ID. Equal counts pass, so
    /// Frag 10 with Needfrag 10 combines.
    /// </summary>
    void _ComBine(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_info.Frag < _info.Needfrag)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "碎片不足");
            return;
        }
        PlayerClientCellInvoker.CombineServant(LocalPlayerControler.Instance.LocalPlayer, _info.TemplateID);
    }


    /// <summary>
    /// Checks run in this order: quality already at the maximum enum value, then too few fragments,
    /// then the stage effect still playing. Only when all three pass does it restart the effect,
    /// schedule its hiding, and send the quality-up request.
    /// </summary>
    void _QualityUp(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_info.Quality >= (int)CharacterConfigDefine.ServantQuality.QUALITY_MAX)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "已经是最高品质，无法提升");
            return;
        }
        if (_info.Frag < _info.Needfrag)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "碎片不足");
            return;
        }

        if (_CanNotUpState()) return;
        _ShowUpStateEffect();
        // Invoke finds the method by its string name, so renaming _HideUpStateEffect would leave
        // the effect active and block every later quality-up.
        Invoke("_HideUpStateEffect", 1f);

        PlayerClientCellInvoker.QualityUpServant(LocalPlayerControler.Instance.LocalPlayer, _info.TemplateID);
    }

    /// <summary>
    /// Refuses locked partners and partners at the level cap for their quality, then plays the
    /// level-up effect for one second; no request is sent from here.
    /// </summary>
    void _UpLevel(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_info.Locked)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "请先合成伙伴");
            return;
        }

        if (LocalPlayerControler.Instance.IsArriveMaxLevel(_info))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "伙伴等级已达当前品质上限");
            return;
        }


        if (_CanNotUp()) return;
        _ShowUpLvEffect();
        // The Invoke string must match _HideUplvEffect exactly, including its lowercase "lv", or
        // the effect stays on and _CanNotUp keeps refusing clicks.
        Invoke("_HideUplvEffect", 1f);
    }

    void _UpSkillLevel(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "功能未开启");
    }

    /// <summary>
    /// Switching the effect off before on restarts it from the beginning, even if it was already
    /// active.
    /// </summary>
    void _ShowUpStateEffect()
    {
        _upStageEffect.SetActive(false);
        _upStageEffect.SetActive(true);
    }

    void _HideUpStateEffect()
    {
        _upStageEffect.SetActive(false);
    }

    /// <summary>
    /// The stage effect's active flag acts as a one-second lock against repeated quality-up clicks.
    /// </summary>
    bool _CanNotUpState()
    {
        return _upStageEffect.activeSelf;
    }
    void _ShowUpLvEffect()
    {
        _upEffect.SetActive(false);
        _upEffect.SetActive(true);
    }
    void _HideUplvEffect()
    {
        _upEffect.SetActive(false);
    }

    bool _CanNotUp()
    {
        return _upEffect.activeSelf;
    }

    void _DetailMessage(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    void _ShowWater(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "功能未开启");
        SoundManager.Instance.PlayButtonClickSound();
    }

    void _ShowStrengInfo(ReceiveDataItemProperty info)
    {
    }

}
