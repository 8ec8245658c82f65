/// <summary>
/// One game server of the server list: its id, address and state (-1 stopped).
/// </summary>
public class ServerData
{
    public int id;
    public string ip;
    public int port;
    public int status;

    public ServerData(int id, string ip, int port, int status)
    {
        this.id = id;
        this.ip = ip;
        this.port = port;
        this.status = status;
    }
}
