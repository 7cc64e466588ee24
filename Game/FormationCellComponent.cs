/*
 * Makes one formation cell clickable. initData records the cell's position, role ID and owning
 * UIFormationComponent, and hooks the click handler. It must run before any click, because a click
 * plays a UI sound and then asks that manager to LeaveFormation at the stored position.
 */
using UnityEngine;

public class FormationCellComponent : MonoBehaviour
{

	#region Init
	private UIFormationComponent _cellManager = null;
    public int _pos;
    public uint roleId;
    public bool isFarey = false;
    public FormationCellComponent()
    {
    }

    public void initData(uint id, UIFormationComponent manager, int pos)
    {
        _pos = pos;
        _cellManager = manager;
        roleId = id;
        UIEventListener.Get(gameObject).onClick = OnCellClick;
    }
    #endregion
    #region Event

    void OnCellClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        _cellManager.LeaveFormation(_pos);
    }


    #endregion
}
