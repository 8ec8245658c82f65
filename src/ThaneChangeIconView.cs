/*
 * Shows the player's current head icon, six preset icons to pick from, a paid button to switch to
 * the picked preset and an upload-photo button with a cooldown countdown. Init builds the widgets
 * and the six pooled icon items once, and Enable works out the remaining cooldown, starts the
 * countdown timer, registers message ids 3007, 3008 and 3004 and clears the selection. The shared
 * PlayerDatabase.curSelectThraneIconIdx holds the picked preset, or -1 for none, and sets both the
 * change button colour and the icon id that gets sent. A 3004 message hands a picked texture to
 * PhotoUpload, and a 3008 result restarts the cooldown when its code is 1008. Dormancy removes the
 * three registrations and the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MiniJSON;

[UIAttribute(Layer = UILayer.Default, IsFull = true, CommandType = typeof(ThaneChangeIconViewCommand))]
public class ThaneChangeIconView : View,IMessage
{
    GameObject _BtnBack;
    GameObject _BtnChange;
    GameObject _BtnUpload;
    UILabel _TitleLabel;
    UILabel _CuriconLabel;
    UILabel _SelectLabel;
    UILabel _ChangeLabel;
    UILabel _UploadLabel;
    UILabel _PriceLabel;
    UILabel _TimeLabel;

    UISprite _TimeSprite;

    /// <summary>
    /// Read from the "changeHeadPrice" parameter in Init, shown on the change button, and checked
    /// with MathUtil.CheckUpDiamond before a change request is sent.
    /// </summary>
    int _ChangePrice = 0;
    UIGrid _IconGrid;
    
    GameObject _curIcon;
    
    /// <summary>
    /// Seconds left before another upload; while it is positive OnClickUpload only shows a tip, and
    /// each timer callback lowers it by one.
    /// </summary>
    int _ColdDownTime;
    /// <summary>
    /// Handle returned by TimerManager.Add; the countdown callback uses it to remove itself at
    /// zero, and Dormancy uses it to stop the countdown when the view is hidden.
    /// </summary>
    int _timerCode;

    UISprite _btnUploadSprite;
    UISprite _btnChangeSprite;

	PhotoUpload _uploadComponent;
	
    /// <summary>
    /// Init fills every widget field that Enable, UpdateView and the click handlers read.
    /// </summary>
    protected override void Start()
    {
        Init();
        base.Start();
    }

    protected override void Enable(params System.Object[] data)
    {
        //剩余时间对齐
        _ColdDownTime = (int)(DatabaseManager.PlayerDatabase.uploadCoolDown - DatabaseManager.ServerTime).TotalSeconds;
        
        if(_ColdDownTime > 0)
        {
            _btnUploadSprite.spriteName = "Btn_gray";
            string time = TimerUtil.SecondsToFormatTime(_ColdDownTime);
            _TimeLabel.enabled = true;
            _TimeSprite.enabled = true;
            _TimeLabel.text = time;

            // Each callback lowers the count by one and redraws the label; starting from 3 it
            // shows 2, 1, 0, and the next call finds 0, removes the timer, hides the label and
            // turns the button blue again.
            _timerCode = TimerManager.instance.Add((value) =>
            {
                if (_ColdDownTime > 0)
                {
                    _ColdDownTime -= 1;
                    string backTime = TimerUtil.SecondsToFormatTime(_ColdDownTime);
                    _TimeLabel.text = backTime;
                }
                else
                {
                    TimerManager.instance.Remove(_timerCode);
                    _TimeLabel.enabled = false;
                    _TimeSprite.enabled = false;
                    _btnUploadSprite.spriteName = "Btn_blue";
                }
            }, 1, int.MaxValue, false);
        }
        else
        {
            _btnUploadSprite.spriteName = "Btn_blue";
            _TimeLabel.enabled = false;
            _TimeSprite.enabled = false;
        }
       

        //注册消息
        Message.instance.Add(3007, this);//修改头像界面高亮
        Message.instance.Add(3008, this);//上传头像
        Message.instance.Add(3004, this);//照片反馈数据解析
        //广播选中无图标
        Message.instance.Send(3007, -1);

        // -1 means no preset is picked; OnClickChange refuses to send and UpdateView greys the
        // change button.
        DatabaseManager.PlayerDatabase.curSelectThraneIconIdx = -1;

        UpdateView();
    }

    protected override void Dormancy()
    {
        base.Dormancy();

        Message.instance.Remove(3007, this);//修改头像界面高亮
        Message.instance.Remove(3008, this);//上传头像
        Message.instance.Remove(3004, this);//照片反馈数据解析

        TimerManager.instance.Remove(_timerCode);
    }

    void Init()
    {
        //======读取物体
        _BtnUpload = GetChild("Bottom/Btn_Upload");
        UIEventListener.Get(_BtnUpload).onClick += OnClickUpload;
        _BtnChange = GetChild("Bottom/Btn_Change");
        UIEventListener.Get(_BtnChange).onClick += OnClickChange;
        _curIcon = GetChild("Center/iconPlayer");
        _BtnBack = GetChild("Top/Title/Btn_Back");
        UIEventListener.Get(_BtnBack).onClick +=
            (n) => {
                       UIManager.Instance.Back();

                       if (UIManager.Instance.IsShowView("PersonalInfoView"))
                       {
                           Client.Instance.ClientSender.CheckPlayerInfo(DatabaseManager.PlayerDatabase.Player.uid, null);
                       }

                   };

        _TitleLabel = GetChild("Top/Title/Label").GetComponent<UILabel>();
        _CuriconLabel = GetChild("Center/Label").GetComponent<UILabel>();
        _SelectLabel = GetChild("Center/LabelLike").GetComponent<UILabel>();
        _ChangeLabel = GetChild("Bottom/LabelChange").GetComponent<UILabel>();
        _UploadLabel = GetChild("Bottom/Btn_Upload/Label").GetComponent<UILabel>();
        _PriceLabel = GetChild("Bottom/Btn_Change/Label").GetComponent<UILabel>();
        _TimeLabel = GetChild("Bottom/LabelTime").GetComponent<UILabel>();
        _TimeSprite = GetChild("Bottom/SpTime").GetComponent<UISprite>();
        

       


        _btnUploadSprite = _BtnUpload.GetComponent<UISprite>();
        _btnChangeSprite = _BtnChange.GetComponent<UISprite>();
        

        //======从数据库初始化各种语言
        _TitleLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_ICON");
        _CuriconLabel.text = LanguageManager.Instance.GetLanguage("CURRENT_ICON");
        _SelectLabel.text = LanguageManager.Instance.GetLanguage("SELECT_ICON");
        _ChangeLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_ICON");
        _UploadLabel.text = LanguageManager.Instance.GetLanguage("UPLOAD_PHOTO");

        // The price is shown as a plain number on the change button.
        _ChangePrice = LanguageManager.Instance.GetParameter("changeHeadPrice").ToInt();
        _PriceLabel.text = _ChangePrice.ToString();
        
        _IconGrid = GetChild("Center/Bg2/Grid").GetComponent<UIGrid>();
        // Each pooled IconItem gets its index 0 to 5, which OnClickChange later uses as a position
        // in the "playerHead" list.
        for (int i = 0; i < 6; i++)
        {
            GameObject thanePictureItem = PoolManager.Instance.GetAtPool("View", "IconItem", _IconGrid.transform);
            IconItem thanePictureitem = thanePictureItem.GetComponent<IconItem>();
            
            thanePictureitem.SetData(i);
        }


        // Used in RecvMsg to upload the texture delivered with message 3004.
        _uploadComponent = _BtnUpload.GetComponent<PhotoUpload>();
    }

    void OnClickUpload(GameObject go)
    {
        if (_ColdDownTime > 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("UPLOAD_COOLDOWN_TIP"), 260);
            
            
        }
        else
        {
            if(_isUploading)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("UPLOADING_WAIT"), 260);
                return;
            }
            
            string str = "file://" + Application.persistentDataPath;
            Debuger.Log(str);
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_SELECTE_PHOTO, ExtendManager.SELECTE_PHOTO, str);
        }
    }

    /// <summary>
    /// Set when a texture is handed to the uploader (3004) and cleared only when a 3008 result
    /// carries code 1008.
    /// </summary>
    bool _isUploading = false;
    
    void OnClickChange(GameObject go)
    {
        // Without a picked preset, only a prompt to pick one is shown.
        if (DatabaseManager.PlayerDatabase.curSelectThraneIconIdx == -1)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SELECT_ICON"), 260);
        }
        else
        {
            if (MathUtil.CheckUpDiamond(_ChangePrice))
            {
                // "playerHead" is a JSON array of icon ids indexed by the picked slot; for a list
                // [5, 9, ...] and slot 1 the request sends 9.
                string tempPic = LanguageManager.Instance.GetParameter("playerHead");

                List<object> head = (List<object>)Json.Deserialize(tempPic);
                int tempHead = Convert.ToInt32(head[DatabaseManager.PlayerDatabase.curSelectThraneIconIdx]);
                Client.Instance.ClientSender.RequestChangeThraneIcon(tempHead);
            }
        }
    }

    public void UpdateView()
    {
        // Redraws the current head from the stored icon id and uid, so it reflects whatever
        // Player.icon holds at call time.
        int tempHead = DatabaseManager.PlayerDatabase.Player.icon;
        Debuger.Log("新的头像为----> " + tempHead);
        GameUtils.SetHead(tempHead,
            DatabaseManager.PlayerDatabase.Player.uid, _curIcon);

        if (DatabaseManager.PlayerDatabase.curSelectThraneIconIdx == -1)
        {
            _btnChangeSprite.spriteName = "Btn_gray";
        }
        else
        {
            _btnChangeSprite.spriteName = "Btn_green";
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 3004)
        {
            // data[0] must be a Texture2D; the upload starts, a waiting alert shows and further
            // upload clicks are refused until a 1008 result.
            _uploadComponent.uploadPNG((Texture2D)data[0]);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("UPLOADING_WAIT"), 260);
            _isUploading = true;
        }
        else if (cmd == 3008)//反馈上传结果--当成功时更新内容
        {
            // Every upload result clears the preset selection, whatever its code.
            Message.instance.Send(3007, -1);
            DatabaseManager.PlayerDatabase.curSelectThraneIconIdx = -1;
            // Code 1008 brings the new cooldown in seconds as data[1]. It is stored as an absolute
            // end time against server time, so Enable can recompute it after the view is reopened.
            if ((short)data[0] == 1008)
            {
                _isUploading = false;
                //刷新上传时间
                _ColdDownTime = (int)data[1];
                Debuger.Log("刷新剩余时间=========================："+_ColdDownTime);
                DatabaseManager.PlayerDatabase.uploadCoolDown = DatabaseManager.ServerTime.AddSeconds(_ColdDownTime);
                _btnUploadSprite.spriteName = "Btn_gray";
                string time = TimerUtil.SecondsToFormatTime(_ColdDownTime);
                _TimeLabel.enabled = true;
                _TimeSprite.enabled = true;
                _TimeLabel.text = time;

                // Same countdown as in Enable; _timerCode now holds this new timer's handle.
                _timerCode = TimerManager.instance.Add((value) =>
                                                          {
                                                              if (_ColdDownTime > 0)
                                                              {
                                                                  _ColdDownTime -= 1;
                                                                  string backTime =
                                                                      TimerUtil.SecondsToFormatTime(_ColdDownTime);
                                                                  _TimeLabel.text = backTime;
                                                              }
                                                              else
                                                              {
                                                                  TimerManager.instance.Remove(_timerCode);
                                                                  _TimeLabel.enabled = false;
                                                                  _TimeSprite.enabled = false;
                                                                  _btnUploadSprite.spriteName = "Btn_blue";
                                                              }
                                                          }, 1, int.MaxValue, false);
            }
            // Runs for every 3008 result, so the head icon is redrawn even when the code is not
            // 1008.
            UpdateView();
        }
        else if (cmd == 3007)
        {
            // Only recolours the change button from the shared index; the message data is not
            // read.
            if (DatabaseManager.PlayerDatabase.curSelectThraneIconIdx == -1)
            {
                _btnChangeSprite.spriteName = "Btn_gray";
            }
            else
            {
                _btnChangeSprite.spriteName = "Btn_green";
            }
        }
    }
}
