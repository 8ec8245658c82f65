using UnityEngine;

/// <summary>
/// One selectable icon in a group, whose sprite is "thraneIcon" plus the index given by SetData. A
/// click stores that index in PlayerDatabase and sends message 3007 with it. Each IconItem that
/// receives the message shows its select sprite only when the index matches its own, so one icon is
/// highlighted.
/// </summary>
public class IconItem : MonoBehaviour, IMessage {
    private UISprite _icon;
    private UISprite _select;
    private GameObject _btn;
    private int _index;

    void Awake()
    {
        _btn = transform.Find("icon").gameObject;
        UIEventListener.Get (_btn).onClick += OnClickBtn;
        _icon = transform.Find("icon").gameObject.GetComponent<UISprite>();
        _select = transform.Find("select").gameObject.GetComponent<UISprite>();
        _select.gameObject.SetActive(false);
        // The listener is added in Awake and removed in OnDestroy, so it lasts as long as the
        // object does.
        Message.instance.Add(3007, this);
    }

    void OnDestroy() {
        Message.instance.Remove(3007, this);
    }

    void OnClickBtn(GameObject go) {
        DatabaseManager.PlayerDatabase.curSelectThraneIconIdx = _index;
        Message.instance.Send(3007, _index);
    }

    public void SetData(int index) {
        _index = index;
        _icon.spriteName = "thraneIcon" + index;
    }

    public void RecvMsg(int cmd, params object[] data) {
        // data[0] must be the boxed int index sent by OnClickBtn.
        int idx = (int)data[0];
        _select.gameObject.SetActive(idx == _index);
    }
}
