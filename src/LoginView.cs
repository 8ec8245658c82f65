/*
 * Lets the player enter an account, server IP and port, then log in either with that account or as
 * a visitor. Enable takes the default address from ConnectServerLogic, and SetAccount fills the
 * fields from PlayerPrefs, falling back to those defaults. Both login handlers save the entered IP
 * and port back to PlayerPrefs before connecting.
 */
using UnityEngine;

/// <summary>
/// 登录界面
/// </summary>
[UIAttribute(Layer = UILayer.Default)]
public class LoginView : View
{
    private string IP;
    private int PORT;

    private Transform background;
    

    private UIInput m_Inp_Account;
  	private UIInput m_Inp_IP;
    private UIInput m_Inp_Port;
  
    protected override void Start()
    {
        background = GetChild("Center/Background").transform;
        UITexture backgroundTexture = background.GetComponent<UITexture>();

        backgroundTexture.mainTexture = UnityEngine.Resources.Load<Texture2D>("Texture/ChangeSceneBg");

        m_Inp_Account = this.GetChild("Center/Frame/Inp_Account").GetComponent<UIInput>();
        
        m_Inp_IP = this.GetChild("Center/Frame/Inp_IP").GetComponent<UIInput>();
        m_Inp_Port = this.GetChild("Center/Frame/Inp_port").GetComponent<UIInput>();


        UIEventListener.Get(GetChild("Center/Frame/Btn_Login")).onClick = OnClikEnter;
        UIEventListener.Get(GetChild("Center/Frame/Btn_Visitors")).onClick = VisitorsLogin;
      
    }

    protected override void Enable(params object[] data)
    {
        IP = ConnectServerLogic.IP;
        PORT = ConnectServerLogic.PORT;

        SetAccount();
    }

    protected override void Adaptive()
    {
        // Only screens taller than the design height scale the background. For example, a design
        // height of 720 and a device height of 900 give 1.01 + 180/720 = 1.26 on x and y.
        int height = GameMain.deviceHeight - GameMain.designHeight;

        if (height > 0)
        {
            float NativeHeight = 1.01f + height / (float)GameMain.designHeight;

            Vector3 backgroundScale = Vector3.one;
            backgroundScale.x = NativeHeight;
            backgroundScale.y = NativeHeight;

            background.localScale = backgroundScale;
        }
    }

    void SetAccount()
    {
        string account = PlayerPrefs.GetString("Account");
        if (!string.IsNullOrEmpty(account))
        {
            m_Inp_Account.value = account;
        }

        string ip = PlayerPrefs.GetString("IP");
        if (!string.IsNullOrEmpty(ip))
        {
            m_Inp_IP.value = ip;

        }
        else
        {
            m_Inp_IP.value = IP;
        }

        // This uses the same "PROT" key that both login handlers write. A missing value reads as
        // 0, and any value of zero or less falls back to PORT.
        int port = PlayerPrefs.GetInt("PROT");
        if (port > 0)
        {
            m_Inp_Port.value = port.ToString();
        }
        else
        {
            m_Inp_Port.value = PORT.ToString();
        }
    }


    void OnClikEnter(GameObject go)
    {
        string ip = m_Inp_IP.value;
        // Empty or non-numeric port text falls back to the default port.
        int port;
        if (!int.TryParse(m_Inp_Port.value, out port)) port = PORT;
        PlayerPrefs.SetString("IP", ip);
        PlayerPrefs.SetInt("PROT", port);


        // Only an account that passes RegularPasswordMate is saved and used to connect; otherwise
        // an alert shows and no connection is made. The IP and port have already been saved above
        // in either case.
        if (StringUtil.RegularPasswordMate(m_Inp_Account.value))
        {
            PlayerPrefs.SetString("Account", m_Inp_Account.value);
            GameMain.instance.connectLogic.ConnectAccountServer(m_Inp_Account.value, ip, port);


        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccountIll"), 260);
        } 
    }

    /// <summary>
    /// Visitor login skips the account check and connects with the address alone.
    /// </summary>
    void VisitorsLogin(GameObject go)
    {
        string ip = m_Inp_IP.value;
        int port;
        if (!int.TryParse(m_Inp_Port.value, out port)) port = PORT;

        PlayerPrefs.SetString("IP", ip);
        PlayerPrefs.SetInt("PROT", port);


        GameMain.instance.connectLogic.ConnectServer(ip, port);
    }
}
