/// <summary>
/// The game's states, as BRASANIA_GM.EM broadcasts them. excludeself marks a toggle's disable list.
/// </summary>
public enum GameState
{
    splash,
    menu,
    game,
    excludeself
}
