/*
 * Places a lock marker over a target's chest on the battle UI. ShowTarget stores the id and moves
 * the Root object to the target's position converted into NGUI coordinates. Update calls
 * ShowTarget again every second frame while the stored id is non-zero, so the marker follows a
 * moving target. The marker is hidden when aiming is switched off, the id is 0, no character is
 * found, or the battle pet container gives the id a positive index.
 */
using UnityEngine;
using ProtoBuf;

//在战斗界面上血条那里，显示一个锁定小三角形，用来提示当前武器可以锁到哪个物体
public class UIAimComponent: BaseSubPanelComp
{
 
    private GameObject _targetObj;
    private ulong _id;

    private UITweenScale _serialTween= new UITweenScale();

    /// <summary>
    /// Starts true, so the marker can show before SetAimState is ever called.
    /// </summary>
    private bool _showState = true;
    
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _targetObj = transform.Find("Root").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public void SetData()
    {
        int mapid = (int)GameWorld.Instance.SpaceID;
        // Needs AddReference to have run first, since _targetObj is found there.
        _serialTween.InitTweener(_targetObj);
    }
    void Update()
    {
        // At 60 frames per second this repositions the marker 30 times a second.
        if(_id>0&&Time.frameCount%2==0)
        ShowTarget(_id);
    }

    public void SetAimState(bool state)
    {
        _showState = state;
    }
    public void ShowTarget(ulong id)
    {
        // Returns before the id is stored. While aiming is off, Update keeps calling with the old
        // id and keeps the marker hidden; setting the state true resumes tracking that same id.
        if (!_showState)
        {
            _targetObj.gameObject.SetActive(false);
            return;
        }
        this._id = id;
        if (_targetObj == null)
        {
            return;
        }
        // A stored 0 also stops the polling in Update.
        if (id == 0)
        {
            _targetObj.gameObject.SetActive(false);
            return;
        }

        iCharacterControllerBaseInterface target = cCharacterManager.GetCharacterInAllGroup(id);
        if (target == null)
        {
            _targetObj.gameObject.SetActive(false);
            return;
        }
        // An index of 0 or below shows the marker; any positive index hides it, though the
        // position below is still updated.
        if (BattlePetContainer.Instance.GetIndexOfItem(id) <= 0)
        {
            _targetObj.gameObject.SetActive(true);
        }
        else
        {
            _targetObj.gameObject.SetActive(false);
        }
        // The target must have a "chest" dummy object.
        Vector3 aimPos = target.GetDummyObject("chest").transform.position;
        Vector3 newPos= cWndManager.CalcWorldPositionToNGUI(aimPos);
        _targetObj.transform.localPosition = newPos;
    }
}
