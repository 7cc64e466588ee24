/*
 * Holds inspector-assigned widgets for one expedition level point: icon, collider object, player
 * avatar with name labels, and a name backdrop laid out by a table.
 */
using UnityEngine;

public class ExpeditionLevelPointTemplateView : MonoBehaviour {

    public UISprite LevelIcon;
    public GameObject BoxCollider;
    public GameObject PlayerContainer; // 头像名字容器
    public UISprite Icon; // 头像
    public UILabel LblPlayerName; // 玩家名字
    public UILabel LblLevelName; // 关卡名字
    public GameObject PlayerNameContainer; // 名字底板容往器
    public UISprite[] PlayerNameBg; // 名字底板 
    public UISprite PlayerNameBgLeft;
    public UISprite PlayerNameBgRight;

    public UITable PlayerContainerTable;

}
