/*
 * Plays the egg-hatching sequence, shows the new dragon, then hands over to AcceptDragonView.
 * Enable places an egg effect and registers three TimerManager callbacks with 1.9, 2.5 and 6. The
 * first stops the gold particles looping, the second shows the dragon, the OK button and a guide
 * step, and the third destroys the egg. The timer handles are kept in fields so Dormancy can
 * cancel any that are still pending. Pressing OK records the dragon with DragonFlyManager, clears
 * both models and swaps this view for AcceptDragonView.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class BlackView : View {

    private GameObject _mPoint;

    private GameObject _mPointEgg;

    private GameObject egg;

    private GameObject dragonModel;

    private GameObject Btn_OK;

    private UILabel _Lab_OK;

    /// <summary>
    /// Hold handles from TimerManager.Add. StartShow overwrites the first three, and Dormancy
    /// passes all four to Remove.
    /// </summary>
    int timeCode1 = 1;
    int timeCode2 = 2;
    int timeCode3 = 3;
    int timeCode4 = 4;

	protected override void Enable(params object[] data)
	{
		// A destroyed Unity object compares equal to null, so this removes only a model still
		// alive from an earlier showing.
		if (dragonModel != null) {
			GameObject.DestroyImmediate (dragonModel);
		}

        GuideManager.instance.Remove(212);

        // Stays hidden until the 2.5 callback shows it together with the dragon.
        Btn_OK.SetActive(false);

        StartShow();
	}

	private void StartShow()
	{
		SoundManager.instance.Play (93, null);
		egg = GameObject.Instantiate (Resources.Load ("Prefabs/Effect/Eft_Longdan")) as GameObject;
		
		TransformUtil.Reset (egg.transform, _mPointEgg.transform);
		
		egg.transform.localPosition = new Vector3 (0, -150, -550);
		egg.transform.eulerAngles = new Vector3 (0, -180, 0);
		egg.transform.localScale = new Vector3 (300, 300, 300);
		
		ParticleSystem ps = egg.transform.Find("Dummy009/Effect_UI_longdan_01/Effects_lizi_jin_02_Tex").GetComponent<ParticleSystem>();
		timeCode1 = TimerManager.instance.Add((value) => 
		{
			// Turning off looping lets the gold particles finish their current cycle instead of
			// cutting them off.
			ps.loop = false;
		},1.9f,1);
		
		timeCode2 = TimerManager.instance.Add((value) => 
		{
			GameObject.DestroyImmediate(egg);
		},6,1);
		
		// The running guide advances before the button appears, and step 216 is attached to the
		// button only after it is active.
		timeCode3 = TimerManager.instance.Add((value) => 
		{
			if(GuideManager.instance.IsOtherGuide){
				GuideManager.instance.Next();
			}

			Btn_OK.SetActive(true);
			Message.instance.Send(6081);
			ShowDragonModel();

			if(GuideManager.instance.IsOtherGuide){
				GuideManager.instance.Add(216, Btn_OK);
			}
		} ,2.5f,1);
	}

	protected override void Start()
	{
		_mPoint = GetChild ("Top/Container").gameObject;
		_mPointEgg = GetChild ("Top/Containeregg").gameObject;
		
		Btn_OK = GetChild ("Bottom/Spr_Btn").gameObject;
		_Lab_OK = GetChild ("Bottom/Spr_Btn/Label").GetComponent<UILabel> ();
		_Lab_OK.text = LanguageManager.Instance.GetLanguage("OK");
		UIEventListener.Get (Btn_OK).onClick = OKCallBack;
	}
	
	private void OKCallBack(GameObject go)
	{
        if (GuideManager.instance.IsOtherGuide)
        {
            GuideManager.instance.Next();
        }

		DragonFlyManager.instance.SetDragon (DatabaseManager.DragonCliffDatabase.iDragonID,0);
        // Clear runs before the swap so neither the egg nor the model is left behind
        // AcceptDragonView.
        Clear();
		UIManager.Instance.HideView("BlackView");
		UIManager.Instance.ShowView ("AcceptDragonView");

        GuideManager.instance.Remove(216);
	}

    protected override void Dormancy() {

        Clear();
        Btn_OK.SetActive(false);
        base.Dormancy();

        // Cancelling the timers stops a pending callback from showing the dragon or destroying the
        // egg after the view is hidden.
        TimerManager.instance.Remove(timeCode1);
        TimerManager.instance.Remove(timeCode2);
        TimerManager.instance.Remove(timeCode3);
        TimerManager.instance.Remove(timeCode4);
    }

	private void ShowDragonModel()
	{
		string path = null;
		string modId = string.Empty;

		SoundManager.instance.Play (94, null);

        DragonCliffDatabase _dragoncliffDatabase = DatabaseManager.DragonCliffDatabase;
        DragonConfig tableCfg = _dragoncliffDatabase.GetConfig(_dragoncliffDatabase.iDragonID);
        
        if (tableCfg != null)
        {

            ArtsConfig artsCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(tableCfg.mod);
            if (artsCfg != null)
            {
                path = "Prefabs/Dragon_UI/" + artsCfg.pathWithName;
            }

            // Uses the same last-character rule as AcceptDragonView, so a number above 5 picks the
            // flying placement, with offsets specific to this screen.
            modId = artsCfg.pathWithName[artsCfg.pathWithName.Length - 1].ToString();
            dragonModel = Resources.Load(path) as GameObject;
            dragonModel = GameObject.Instantiate(dragonModel) as GameObject;
            TransformUtil.Reset(dragonModel.transform, _mPoint.transform);
            if (int.Parse(modId) > 5) 
            {
                dragonModel.transform.localPosition = new Vector3(-10, -680, -500);
                dragonModel.transform.eulerAngles = new Vector3(0, -140, 0);
                dragonModel.transform.localScale = new Vector3(120, 120, 120);
            }
            else
            {
                dragonModel.transform.localPosition = new Vector3(-8.6f, -70f, -500f);
                dragonModel.transform.eulerAngles = new Vector3(0f, -140, 0f);
                dragonModel.transform.localScale = new Vector3(18, 18, 18);
            }
            dragonModel.SetActive(true);
            Animator animator = dragonModel.GetComponent<Animator>();
            animator.SetTrigger("Showfly");
        }
        else {
            Debuger.LogError(_dragoncliffDatabase.iDragonID+ "   Cfg为空，请检查服务器是否返回龙的 ID.....");
        }

        // Reset whether or not the config was found.
        DatabaseManager.DragonCliffDatabase.IsOpenDragon = false;
	}

	private void Clear()
	{
		if (dragonModel != null) {
			GameObject.DestroyImmediate(dragonModel);
		}

		if (egg != null) {
			GameObject.DestroyImmediate(egg);
		}
	}
}
