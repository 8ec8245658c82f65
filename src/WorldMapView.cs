/*
 * Shows the world map title and a status line that is hidden on Enable and shown only while
 * message 9062 reports true. The back button sets the game state machine to 4 and drops the
 * current map connection. The listener is added on Enable and removed on Dormancy, so replies only
 * reach the view while it is active.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Default)]
public class WorldMapView : View, IMessage {
    UILabel labMsg;

    protected override void Start() {
        GameObject btn = GetChild("Top/BackBtn");
        UIEventListener.Get(btn).onClick = OnClickBack;

        UILabel lab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WorldMapTitle");
        labMsg = GetChild("Bottom/msg").GetComponent<UILabel>();
        labMsg.text = LanguageManager.Instance.GetLanguage("Connecting");
    }

    protected override void Enable(params object[] data) {
        labMsg.gameObject.SetActive(false);
        Message.instance.Add(9062, this);
    }

    protected override void Dormancy() {
        Message.instance.Remove(9062, this);
    }

    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == 9062)                    //发送连接数据请求的回复返回来时
        {
            bool isSend = (bool)data[0];
            labMsg.gameObject.SetActive(isSend);
        }
    }

    void OnClickBack(GameObject obj) {
        GameMain.instance.fsm.State = 4;            //返回主界面
        GameMain.instance.connectMapLogic.DisconnectCurrent();      //断开连接
    }




}
