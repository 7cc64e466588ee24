/*
 * Shows per-attribute bonuses and the total for stones in one popup. InitPowerDatas fills each row
 * of Content from the attribute list at the same index, sets the total, then centres the sprite
 * and number. Clicking Shader closes it.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShowPowerScreen : MonoBehaviour {

    public Transform mShader;
    Transform mContent;
    UISprite mSpriteZhan;
    UILabel mFightNum;
    void Awake() {
        UIEventListener.Get(mShader.gameObject).onClick = CloseThisScreen;
        mContent = transform.Find("Center/Content");
        mSpriteZhan = transform.Find("Center/BgCenter/PowerShow/Sprite").GetComponent<UISprite>();
        mFightNum = transform.Find("Center/BgCenter/PowerShow/FightNum").GetComponent<UILabel>();
    }
    public void InitPowerDatas() {
        List<NameData> tAssets = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas;
        int mCount = mContent.childCount;
        // Stops at the smaller count. With 5 attributes and 3 rows, only 3 rows are filled; extra
        // rows keep old text.
        for (int i = 0; i < tAssets.Count && i < mCount; i++) {
            Transform tContent = mContent.GetChild(i);
            if (tContent != null) {
                PropertyIndex tInde = UICommon.GetPropertyIndexByAttriName(tAssets[i].Name);
                string tProValue = UICommon.GetAttriNameByPropertyIndex(tInde);
                tContent.Find("Content").GetComponent<UILabel>().text = tProValue;
                // The attribute's Name is both looked up for its label and used as the bonus key.
                tContent.Find("JiaCheng").GetComponent<UILabel>().text = "+" + UIDataMgr.Ins.StoneListManager.GetCurrentPowerByType(tAssets[i].Name).ToString();
            }
        }

        // The total is set before positioning, since the layout reads the label's width.
        transform.Find("Center/BgCenter/PowerShow/FightNum").GetComponent<UILabel>().text = UIDataMgr.Ins.StoneListManager.GetCurrentAllPower().ToString();
        // The sprite moves left by half the number's width and the number right by half the
        // sprite's width. A number 80 wide puts the sprite at x = -40.
        mSpriteZhan.transform.localPosition = new Vector3(-mFightNum.width / 2, mSpriteZhan.transform.localPosition.y, 0);
        mFightNum.transform.localPosition = new Vector3(mSpriteZhan.width/2, mFightNum.transform.localPosition.y, 0);
    }

    void CloseThisScreen(GameObject go) {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
    }
	
}
