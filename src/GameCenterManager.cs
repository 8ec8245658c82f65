/// <summary>
/// iOS Game Center sign-in. There is no Game Center here: Start answers not signed in, so no
/// Apple account is bound.
/// </summary>
public class GameCenterManager
{
    private static GameCenterManager instance;

    public bool isAuthenticated = false;

    public static GameCenterManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameCenterManager();
        }
        return instance;
    }

    public void Start()
    {
        isAuthenticated = false;
        Debuger.Log("Game Center: not signed in");
    }
}
