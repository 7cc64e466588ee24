/*
 * Shows a settings board with a sound switch, a render quality cycler and a grid of ten cloned
 * rows. AddReference finds every child by hierarchy path, builds the grid, and draws the sound
 * switch from PlayerPrefs and the quality label from a cached level. AddEventListener then binds
 * the three buttons to those found objects, so AddReference must have run first. Sound clicks
 * write PlayerPrefs and the main volume at once. Quality clicks only change the local
 * _effectShowTypeValue, which the back button writes to RenderQualityManager and saves only when
 * it differs from the stored level.
 */
using UnityEngine;

/// <summary>
/// @desc 游戏设置（声音、推送设置）
/// </summary>
public class PlayerSetCompont : BaseWinPanel
{
    #region private var
    
    private GameObject _soundBtnCloseSprite;
    private GameObject _soundBtnOpenSprite;
    //关闭按钮
    private GameObject _backBtn;
    //声音设置开关按钮
    private GameObject _soundBtn;
    //声音设置开关状态
    private UILabel _soundStateLabel;
    //特效设置开关按钮
    private GameObject _effectBtn;
    //特效设置开关状态
    private UILabel _effectLabel;
    //推送开关
    private UIGrid _root;
    private GameObject _item;
    private GameObject _line;
    //特效动作
    private RenderQualityManager.RenderLevel _effectShowTypeValue; // 选中当前屏幕显示的动作类型
    //静音标识
    public static string PlayerSetSoundState = "PlayerSetSoundState";

    #endregion
    #region public method
    /// <summary>
    /// @override BaseSubPanelComp.show
    /// @desc 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// @override BaseSubPanelComp.AddReference
    /// @desc 添加组件引用
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        //初始化引用数据
        _backBtn = transform.Find("Board/Close").gameObject;

        // These paths are fixed relative to the board; if a child is renamed or missing, Find
        // returns null and the .gameObject access throws here.
        _soundBtn = transform.Find("Board/Panel/PlayerSet/Sound").gameObject;
        _soundBtnCloseSprite = _soundBtn.transform.Find("Close").gameObject;
        _soundBtnOpenSprite = _soundBtn.transform.Find("Open").gameObject;

        _effectBtn = transform.Find("Board/Panel/PlayerSet/Effect").gameObject;

        _soundStateLabel = _soundBtn.transform.Find("State").GetComponent<UILabel>();
        _effectLabel = _effectBtn.transform.Find("State").GetComponent<UILabel>();
        // Copy of the current level taken when the board is built; clicks edit only this copy
        // until _BackBtnOnClick commits it.
        _effectShowTypeValue = RenderQualityManager.LevelSetting;

        //检查声音状态
	    string soundState = PlayerPrefs.GetString(PlayerSetSoundState);
        // The template row named Item sits inside the grid and _AddItem clones it, so the grid and
        // template must be found before the call below.
        _root = transform.Find("Board/Panel/PlayerSet/Grid").GetComponent<UIGrid>();
        _item = _root.transform.Find("Item").gameObject;
        _line = _item.transform.Find("Line").gameObject;
        _AddItem();

        // Null, empty or "false" all count as off, so an unset key shows the switch off; any other
        // stored text, such as "true", shows it on. This branch only sets the label and sprites.
        if (soundState == null || soundState == string.Empty || soundState == "false")
        {
            // 声音关闭
            _soundStateLabel.text = "关";
            _SetSoundBtnBg(false);
        }
        else
        {
            // 声音开启
            _soundStateLabel.text = "开";
            _SetSoundBtnBg(true);
        }

        //添加质量描述
        _EffectBtnOnClick();
    }

    private void _AddItem()
    {
        // Adds ten clones of the template row under the grid and hides the Line child on odd
        // indices. With i from 0 to 9, rows 1, 3, 5, 7 and 9 lose their line, so five of the ten
        // keep it.
        for (var i = 0; i < 10; i++)
        {
            var item = NGUITools.AddChild(_root.gameObject, _item).gameObject;
            item.SetActive(true);
            if(i%2==1)
                item.transform.Find("Line").gameObject.SetActive(false);
        }
        // Lays out the grid right after the clones are added, so their positions account for all
        // ten rows.
        _root.repositionNow = true;
        _root.Reposition();
    }
    private void _SetSoundBtnBg(bool state)
    {
        // One sprite is turned off and the other on, so exactly one of the two is visible after
        // each call.
        if (state)
        {
            _soundBtnCloseSprite.SetActive(false);
            _soundBtnOpenSprite.SetActive(true);
        }
        else
        {
            _soundBtnOpenSprite.SetActive(false);
            _soundBtnCloseSprite.SetActive(true);
        }
    }
    #endregion

    #region private method
    /// <summary>
    /// @override BaseComp.RemoveEventListener
    /// @desc 解除事件监听
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// @override BaseComp.AddEventListener
    /// @desc 添加事件监听
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        // The three handlers use objects found in AddReference. Assigning onClick replaces any
        // earlier handler instead of adding one.
        UIEventListener.Get(_backBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(_soundBtn).onClick = this._SoundBtnOnClick;
        UIEventListener.Get(_effectBtn).onClick = this._EffectBtnOnClick;
    }

    /// <summary>
    /// 点击退出按钮
    /// </summary>
    /// <param name="go"></param>
    private void _BackBtnOnClick(GameObject go)
    {
        // Commits the cycled level only when it differs from the stored one, so closing without
        // changes skips SaveSetting; the parent is then asked to go back either way.
        if (_effectShowTypeValue != RenderQualityManager.LevelSetting)
        {
            RenderQualityManager.LevelSetting = _effectShowTypeValue;
            RenderQualityManager.SaveSetting();
        }


        _GetController().GetParent().Back();
    }

    /// <summary>
    /// 点击声音设置开关按钮
    /// </summary>
    /// <param name="go"></param>
    private void _SoundBtnOnClick(GameObject go)
    {
        //检查声音状态
        string soundState = PlayerPrefs.GetString(PlayerSetSoundState);
        // Reads the stored state again instead of trusting the label, then flips it. Off (null,
        // empty or "false") becomes "true" with main volume 1, and on becomes "false" with main
        // volume 0.
        if (soundState == null || soundState == string.Empty || soundState == "false")
        { 
            // 声音未开启状态，改为开启
            //设置开关文字描述
            _soundStateLabel.text = "开";
            // 设置状态为开
            PlayerPrefs.SetString(PlayerSetSoundState, "true");
            SoundManager.MainVolume = 1f;
            //设置按钮图片
            _SetSoundBtnBg(true);
        }
        else
        {
            // 声音开启状态，改为关闭
            //关闭
            _soundStateLabel.text = "关";
            // 设置状态为关
            PlayerPrefs.SetString(PlayerSetSoundState, "false");
            SoundManager.MainVolume = 0f;
            //设置按钮图片
            _SetSoundBtnBg(false);
        }
    }

    /// <summary>
    /// 显示当前特效等级描述
    /// </summary>
    private void _EffectBtnOnClick()
    {
        // Only sets the label for the current level; it is called once from AddReference, and a
        // level outside the three cases leaves the label unchanged.
        switch (_effectShowTypeValue)
        {
            case RenderQualityManager.RenderLevel.LOWEND:
                _effectLabel.text = "低";
                break;
            case RenderQualityManager.RenderLevel.MIDDLEEND:
                _effectLabel.text = "中";
                break;
            case RenderQualityManager.RenderLevel.HIGHEDN:
                _effectLabel.text = "高";
                break;
        }
    }

    /// <summary>
    /// 点击特效设置开关按钮
    /// </summary>
    /// <param name="go"></param>
    private void _EffectBtnOnClick(GameObject go)
    {
        // Cycles LOWEND to MIDDLEEND to HIGHEDN and back to LOWEND, updating the label each step.
        // For example, three clicks from MIDDLEEND give HIGHEDN, then LOWEND, then MIDDLEEND.
        // Nothing is applied here; _BackBtnOnClick commits the result.
        switch (_effectShowTypeValue)
        {
            //低效果--》中效果
            case RenderQualityManager.RenderLevel.LOWEND:
                _effectShowTypeValue = RenderQualityManager.RenderLevel.MIDDLEEND;
                _effectLabel.text = "中";
                break;
            //中效果--》高效果
            case RenderQualityManager.RenderLevel.MIDDLEEND:
                _effectShowTypeValue = RenderQualityManager.RenderLevel.HIGHEDN;
                _effectLabel.text = "高";
                break;
            //高效果--》低效果
            case RenderQualityManager.RenderLevel.HIGHEDN:
                _effectShowTypeValue = RenderQualityManager.RenderLevel.LOWEND;
                _effectLabel.text = "低";
                break;
        }


    }

    #endregion
}
