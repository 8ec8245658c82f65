/*
 * Shows a player head icon with an optional frame and VIP badge, using child objects looked up
 * once in Awake. SetData chooses the head texture (a bundled admin image when uid is 0, a
 * configured art asset, or a downloaded custom image), then sets size, badge, layering and the
 * click handler. Depth offsets are applied only on the first SetData call, so later cutDepth
 * values are ignored. Clicking opens the player's own detail view or queries another lord by the
 * stored uid.
 */
using UnityEngine;

public class CommonHeadItem : MonoBehaviour {
	private GameObject texObj;
	private UITexture _tex;
	private UISprite _bg;
	private UISprite _bg1;
	private UILabel _texTag;

	private Transform vipTf;
	private GameObject vipObj;
	private UISprite vipSp;
	private UILabel vipLab;

	private bool isCut;

	private long uid;

	void Awake() {
		texObj = transform.Find("Texture").gameObject;
		_tex = texObj.GetComponent<UITexture>();
		_bg = transform.Find("bg").GetComponent<UISprite>();
		_bg1 = transform.Find("bg1").GetComponent<UISprite>();
		_texTag = transform.Find("texTag").GetComponent<UILabel>();

		vipTf = transform.Find("Vip");
		vipObj = vipTf.gameObject;
		vipSp = vipObj.GetComponent<UISprite>();
		vipLab = transform.Find("Vip/Label").GetComponent<UILabel>();
		_tex.mainTexture = null;
	}

	void SetSize(int size) {
		_tex.width = size;
		_tex.height = size;
		_bg.width = size;
		_bg.height = size;
		_bg1.width = size;
		_bg1.height = size;
	}

	void CutDepth(int cutDepth) {
		// Stacks layers bottom to top as bg1, tag, texture, frame, VIP sprite, VIP label; e.g.
		// cutDepth 10 gives the texture depth 102.
		_tex.depth = 112 - cutDepth;
		_bg.depth = 113 - cutDepth;
		_bg1.depth = 110 - cutDepth;
		_texTag.depth = 111 - cutDepth;
		vipSp.depth = 114 - cutDepth;
		vipLab.depth = 115 - cutDepth;
	}

	public void SetData(int iconId,long uid, int size, bool showFrame, int cutDepth,int vip, bool isDetails) {
		this.uid = uid;
		// Concatenates without a separator, so iconId 5 and uid 123 give "5123".
		_texTag.text = iconId.ToString() + uid.ToString();
		_bg.enabled = showFrame;
		if(uid == 0){
			// A uid of 0 never gets a click handler.
			isDetails = false;
			_tex.mainTexture =(Texture2D) ResourceManager.instance.GetABResource("NTexRole", "admin");
		}else{
			ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(iconId);
			if (config != null) {
				_tex.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole",config.pathWithName);
			}else if(iconId <= DatabaseManager.PlayerDatabase.CUSTOM_HEAD_ICON){
				string url;
				if (GameMain.instance.isRelease) {
					url = LanguageManager.Instance.GetParameter("DownloadURL_Release");
				}
				else {
					url = LanguageManager.Instance.GetParameter("DownloadURL_Debug");
				}
				AsyncImageDownload.Instance.SetAsyncImage(url + "/" + uid + "_" + iconId + ".png", _tex);
			}
		}

		SetSize(size);

		if (vip != 0) {
			// Badge scales relative to a 78-pixel head, so size 156 doubles it.
			float scale = size / 78f;
			// A negative vip shows the same number on the grey atlas, e.g. -3 gives "VIP 3"
			// greyed.
			vipLab.text = "VIP " + Mathf.Abs(vip);
			vipSp.atlas = ResourceManager.instance.GetAtlas("NMain0", vip > 0 ? "NMain0" : "NMain0Grey");
			vipTf.localScale = Vector3.one * scale;
			vipObj.SetActive (true);
		} else {
			vipObj.SetActive (false);
		}

		if (!isCut) {
			isCut = true;
			CutDepth(cutDepth);
		}

		if (isDetails) {
			UIEventListener.Get (texObj).onClick = OnClickHead;
		} else {
			// Clears any handler left from an earlier SetData on this item.
			UIEventListener.Get (texObj).onClick = null;
		}
	}

	void OnClickHead(GameObject obj) {
		if (DatabaseManager.PlayerDatabase.Player.uid == uid) {
			UIManager.Instance.ShowView ("ThaneDetailView");
		} else {
			Client.Instance.ClientSender.SendQueryLordInfo (uid, string.Empty);
		}
	}
}
