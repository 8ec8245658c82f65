/// <summary>
/// The numbers of GameMain.instance.fsm.State, the scene the game is in, under every name the
/// callers use: 1 loading (and logging in), 2 the home city, 3 the world map, 4 back from the map
/// to the city (it ends in 2), 5 the mini map, 6 a new player confirmed, 7 a battle.
/// </summary>
public static class GameState
{
    public const int Loading = 1;

    public const int EnterBattle = 2;
    public const int Scene = 2;
    public const int Enter = 2;
    public const int HOME_LAND = 2;

    public const int Map = 3;
    public const int MapScene = 3;
    public const int WORLD_MAP = 3;
    public const int GAME_WORLD_MAP = 3;
    /// <summary>The material source jumps to the monster hunt on the world map.</summary>
    public const int Crusade = 3;
    /// <summary>Choosing the troops for a march happens on the world map.</summary>
    public const int SELECT_TROOP = 3;
    /// <summary>Connected to the map server, i.e. on the world map.</summary>
    public const int jointSvr = 3;

    public const int STATE_MAINCITY = 4;
    public const int GameState_CITY = 4;

    public const int GameState_MiniMap = 5;

    public const int stateConfirmFresh = 6;

    public const int Battle = 7;
}
