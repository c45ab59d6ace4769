/// <summary>
/// Two-valued enum with members Goods and Weapon.
/// </summary>
public enum forgingType
{
    Goods,
    Weapon,
}
