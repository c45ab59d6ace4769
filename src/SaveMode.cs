/// <summary>
/// Enum of three values: player, map and enemy.
/// </summary>
public enum SaveMode
{
    player,
    map,
    enemy,
}
