/*
 * Sub-panel that, in AddReference, picks up an optional Cover/Background child and gives that
 * background a BoxCollider of fixed size, adding the collider if none exists.
 */
using UnityEngine;

public class BaseWinPanel : BaseSubPanelComp
{
    GameObject _cover;
    GameObject _bgSprite;

    public override void AddReference()
    {
        base.AddReference();
        // When Cover/Background is absent, both fields stay null and _InitBoxSize does nothing.
        if (transform.Find("Cover/Background") != null)
        {
            _cover = transform.Find("Cover").gameObject;
            _bgSprite = transform.Find("Cover/Background").gameObject;
        }
        _InitBoxSize();
    }
    private void _InitBoxSize()
    {
        if (_bgSprite != null)
        {
            BoxCollider boxCollider = _bgSprite.GetComponent<BoxCollider>();
            if (boxCollider == null)
            {
                boxCollider = _bgSprite.gameObject.AddComponent<BoxCollider>();
            }
            boxCollider.size = new Vector3(2048, 1920, 0);
        }
    }
}
