using System;

/// <summary>
/// 商城角色
/// </summary>
[Serializable]
public class ShopBuyRoleInfo
{
    public int ID;
}
