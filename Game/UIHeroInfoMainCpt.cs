using UnityEngine;

/*
 * @brief 角色界面的角色信息板块子组件
 * */
public class UIHeroInfoMainCpt : BaseSubPanelComp
{
}
