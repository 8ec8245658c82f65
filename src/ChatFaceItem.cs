/*
 * Renders one chat row whose message is an animated face. SetData draws the sender's avatar,
 * builds the animation's sprite prefix from the message, then places avatar, name and face on the
 * right for the local player or on the left for others. It also sizes the row collider to the
 * cell.
 */
using UnityEngine;

/// <summary>
/// 聊天表情item
/// </summary>
public class ChatFaceItem : ScrollItem
{
    private GameObject mGameObject;
    private Transform iconTf;
    private GameObject iconObj;
    private Transform nameTf;
    private GameObject nameObj;
    private UIWidget nameWidget;
    private UILabel nameLab;
    private Transform faceTf;
    private UIWidget faceWidget;
    private UISpriteAnimation faceAni;
    private BoxCollider collider;

    private void Awake()
    {
        mGameObject = gameObject;
        iconTf = transform.Find("Icon");
        iconObj = iconTf.gameObject;
        nameTf = transform.Find("Name");
        nameObj = nameTf.gameObject;
        nameLab = nameTf.GetComponent<UILabel>();
        nameWidget = nameTf.GetComponent<UIWidget>();
        faceTf = transform.Find("Face");
        faceAni = faceTf.GetComponent<UISpriteAnimation>();
        faceWidget = faceTf.GetComponent<UIWidget>();
        collider = transform.GetComponent<BoxCollider>();
    }

    public override void SetData(ScrollData data)
    {
        ChatData obj = (ChatData)data.data;

        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(obj.icon, obj.uid, iconObj, 66, true, 0, uid == obj.uid ? 0 : obj.vipLv);

        Vector3 pos = iconTf.localPosition;
        // The message carries the face name: "Face3" gives index 3 and prefix "Face3_". Text that
        // is not "Face" plus digits makes int.Parse throw.
        int index = int.Parse(obj.message.Replace("Face", string.Empty));
        faceAni.namePrefix = "Face" + index + "_";
        faceAni.framesPerSecond = obj.chatFace.frameRate;
        // Own faces: icon at x 527, face pivoted TopRight at x 471 and y 0, with no name shown.
        if (uid == obj.uid)
        {
            pos.x = 527;
            pos.y = -33;
            iconTf.localPosition = pos;

            nameObj.SetActive(false);
            faceWidget.pivot = UIWidget.Pivot.TopRight;
            pos = faceTf.localPosition;
            pos.x = 471;
            pos.y = 0;
            faceTf.localPosition = pos;
        }
        else
        {
            int msgYAdd = 0;
            pos.x = 33;
            pos.y = -33;
            iconTf.localPosition = pos;

            ChatType chatType = DatabaseManager.ChatDatabase.nowType;
            // Private chat hides the name, so msgYAdd 25 raises the face from y -25 to 0.
            if (chatType == ChatType.Private)
            {
                nameObj.SetActive(false);
                msgYAdd = 25;
            }
            else
            {
                string name = string.Empty;
                if (!string.IsNullOrEmpty(obj.allianceName) && DatabaseManager.ChatDatabase.nowType != ChatType.Alliance)
                {
                    name = "(" + obj.allianceName + ")";
                }
                name += obj.nickName;
                nameLab.text = name;
                nameWidget.pivot = UIWidget.Pivot.TopLeft;
                pos = nameTf.localPosition;
                pos.x = 89;
                nameTf.localPosition = pos;
                nameObj.SetActive(true);
            }
            faceWidget.pivot = UIWidget.Pivot.TopLeft;
            pos = faceTf.localPosition;
            pos.x = 89;
            pos.y = -25 + msgYAdd;
            faceTf.localPosition = pos;
        }

        // The collider covers the cell from its top-left corner: a 600×120 cell is centred at
        // (300, -60).
        collider.size = new Vector3(data.width, data.height, 0);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0);
        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        mGameObject.SetActive(false);
    }
}
