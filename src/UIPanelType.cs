/// <summary>
/// Each name must match both a panel class and a Main package item.
/// </summary>
public enum UIPanelType
{
    MainPanel,
    FirePanel,
    OverPanel,
    SetPanel,
    AddGoldPanel,
    ShopPanel,
    GameFuHuoPanel
}
