/// <summary>
/// 主界面资源栏的货币种类(AssetComponent.SetData的type): 银两1 元宝2 体力4
/// </summary>
public enum EMoneyType
{
    Silver = 1,
    YuanBao = 2,
    Power = 4,
}
