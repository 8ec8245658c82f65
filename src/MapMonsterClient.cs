/// <summary>
/// Drives one monster model on the world map: idle animation, random wandering, attacking and
/// dying. It also shows a screen-space HP bar, or a name-and-timer panel, that follows the model.
/// SetData or SetAttackData fills the state and subscribes to messages 9043 and 9044, and RecvMsg
/// filters those by posX and posY. Update must run every frame: it repositions the UI panels and
/// calls SetAnimator, which switches actions once endTime passes and moves the model while it
/// walks. Clear returns the pooled UI objects and unsubscribes; Dispose also destroys a GameObject
/// given to the second constructor.
/// </summary>
public class MapMonsterClient : IMessage
{
    /// <summary>
    /// These offsets are added to the model's world position before it is converted to UI space.
    /// hpNameOffset is instead a local offset, used when the name panel is parented to the HP bar.
    /// </summary>
    private static UnityEngine.Vector3 nameOffset = new UnityEngine.Vector3(-0.4f, 0, -0.23f);
    private static UnityEngine.Vector3 hpOffset = new UnityEngine.Vector3(0, 0, -0.25f);
    private static UnityEngine.Vector3 monsterOffset = new UnityEngine.Vector3(-0.23f, -0.2f, -0.25f);
    private static UnityEngine.Vector3 hpNameOffset = new UnityEngine.Vector3(-70f, 4f, 0);

    private UnityEngine.Transform mTransform;
    private UnityEngine.GameObject gameObject;
    private UnityEngine.Animator animator;

    private string action;
    private float endTime;
    private float startTime;
    private UnityEngine.Vector3 startPos;
    private UnityEngine.Vector3 direction;
    private float distance;

    /// <summary>
    /// Wander targets lie within ±0.5 of worldPos on x and z. They are walked at 0.2 units per
    /// second, or three times that when walking in to attack.
    /// </summary>
    private float randomMax = 0.5f;
    private float moveSpeed = 0.2f;

    private UnityEngine.Vector3 worldPos;
    private UnityEngine.Quaternion targetQuat;
    private bool isAttack;
    private UnityEngine.Vector3 lookDirection;
    private bool isWin;
    /// <summary>
    /// Count of attacks received without a win; BattleEnd only cuts the current action short once
    /// this falls to zero or below.
    /// </summary>
    private int attackNum;

    private MapMonsterEffect effect;
    private UnityEngine.GameObject monsterNameObj;
    private UnityEngine.Transform monsterNameTf;
    private UnityEngine.GameObject monsterHpObj;
    private UnityEngine.Transform monsterHpTf;

    public eMonsterType monsterType;
    public int posX;
    public int posY;
    private int level;

    private string res;
    private long originalHP;
    private long battleHP;
    private string monsterName;

	private UISlider    Timeslider;

    //怪物名称、剩余时间
    private UILabel nameLabel;
    private UILabel timeLabel;
    private int NpcRefreshTime = 0;
    private int time;

    public MapMonsterClient(UnityEngine.Transform mTransform)
    {
        Init(mTransform);
    }

    public MapMonsterClient(UnityEngine.GameObject go)
    {
        gameObject = go;
        Init(gameObject.transform);
        // Delays the first action by ten seconds. The Transform constructor leaves endTime at
        // zero, so its first Update picks an action at once.
        endTime = UnityEngine.Time.realtimeSinceStartup + 10;
    }

    private void Init(UnityEngine.Transform mTransform)
    {
        this.mTransform = mTransform;
        animator = mTransform.GetComponent<UnityEngine.Animator>();
        effect = new MapMonsterEffect(mTransform);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9043)
        {
            // The payload is read by position: tile x, tile y, then for 9043 a direction Vector3
            // and a win flag. A message for another tile is ignored.
            if ((int)data[0] == posX && (int)data[1] == posY)
            {
                UnderAttack((UnityEngine.Vector3)data[2], (bool)data[3]);
            }
        }
        else if (cmd == 9044)
        {
            if ((int)data[0] == posX && (int)data[1] == posY)
            {
                BattleEnd();
            }
        }
    }

    public void SetData(UnityEngine.Vector3 worldPos, MapData mapData)
    {
        this.worldPos = worldPos;
        posX = mapData.posX;
        posY = mapData.posY;

        MapMonsterData mapMonsterData = mapData.mapMonster;
        // Without monster data only the position is stored and no effect or UI panel is made,
        // though both messages are still subscribed.
        if (mapMonsterData != null)
        {
            monsterType = mapMonsterData.type;
            level = mapMonsterData.config.level;
            res = mapMonsterData.prefabName;
            originalHP = mapMonsterData.originalHP;
            battleHP = mapMonsterData.battleHP;
            monsterName = LanguageManager.Instance.GetLanguage(mapMonsterData.config.initname.ToString());

            SetEffectAndName();
        }

        Message.instance.Add(9043, this);
        Message.instance.Add(9044, this);
    }

    public void SetAttackData(Monster data)
    {
        worldPos = data.worldPos;
        level = data.level;
        monsterType = data.type;
        posX = data.posX;
        posY = data.posY;
        lookDirection = data.lookDir;
        // isWin is set, so the next BattleEnd switches to the death action; before that the
        // monster walks to worldPos at triple speed.
        isWin = true;

        isAttack = true;
        SetWalk(isAttack);
        SetEffectAndName();

        Message.instance.Add(9044, this);
    }

    public void SetMonsterName(string name)
    {
        monsterName = name;
    }

    void SetEffectAndName()
    {
        effect.SetData(monsterType);

        // A positive originalHP shows the HP bar; otherwise the name panel with its timer is used.
        if (originalHP != 0 && originalHP > 0)
        {
            if (monsterHpTf == null)
            {
                monsterHpObj = PoolManager.Instance.GetAtPool("View", "MapMonsterHP");
                monsterHpTf = monsterHpObj.transform;
                UIManager.Instance.AddChild(monsterHpTf, UILayer.Scene);
                monsterHpTf.position = GameUtils.World2UIPosition(mTransform.position + hpOffset);
            }

            UnityEngine.Transform txt = monsterHpTf.Find("Label");
            UILabel label = txt.GetComponent<UILabel>(); ;
            // One ratio drives both the slider and the label, e.g. battleHP 750 of 1000 gives 0.75
            // and "75.00%".
            float value = (float)battleHP / originalHP;
            label.text = (value * 100).ToString("#0.00") + "%";

            UISlider slider = monsterHpTf.GetComponent<UISlider>();
            slider.value = value;

            UnityEngine.Transform txt1 = monsterHpTf.Find("BG/Label");
            UILabel label1 = txt1.GetComponent<UILabel>();
            label1.text = level.ToString();
        }
        else
        {
            if (monsterNameTf == null)
            {
                monsterNameObj = PoolManager.Instance.GetAtPool("View", "MapMonsterName");
                nameLabel = monsterNameObj.transform.Find("Name").GetComponent<UILabel>();
                timeLabel = monsterNameObj.transform.Find("BG/Time").GetComponent<UILabel>();
				Timeslider=monsterNameObj.transform.Find("Slider").GetComponent<UISlider>();
                nameLabel.text = string.Empty;
                timeLabel.text = string.Empty;
                monsterNameTf = monsterNameObj.transform;
                UIManager.Instance.AddChild(monsterNameTf, UILayer.Scene);
                
                // When an HP bar exists, the name label is hidden and the panel is attached to the
                // bar at hpNameOffset, so only the level and the timer show.
                if (monsterHpTf != null)
                {
                    nameLabel.gameObject.SetActive(false);
                    monsterNameTf.parent = monsterHpTf;
                    monsterNameTf.localPosition = hpNameOffset;
                }
                else
                {
                    nameLabel.gameObject.SetActive(true);
                    nameLabel.text = monsterName;
                    monsterNameTf.position = GameUtils.World2UIPosition(mTransform.position + monsterOffset);
                }

                UnityEngine.Transform txt = monsterNameTf.Find("BG/Label");
                UILabel label = txt.GetComponent<UILabel>();
                label.text = level.ToString();
            }
        }

        SetSclace();
    }
    public void Update()
    {
        if (monsterNameTf != null)
        {
            if (monsterHpTf != null)
            {
                monsterNameTf.localPosition = hpNameOffset;
            }
            else
            {
                monsterNameTf.position = GameUtils.World2UIPosition(mTransform.position + monsterOffset);
            }
        }

        if (timeLabel != null)
        {
            // The stored time is compared with SysTime; the label shows the seconds remaining, or
            // nothing once that time has passed.
            time = DatabaseManager.MapDatabase.GetTimeByMonsterType((byte)monsterType);
            if (time >= DatabaseManager.SysTime)
            {
                timeLabel.text = TimerUtil.SecondsToFormatTime((int)(time - DatabaseManager.SysTime));
            }
            else
            {
                timeLabel.text = string.Empty;
            }
        }
		if (Timeslider != null) {
			NpcRefreshTime=System.Convert.ToInt32(LanguageManager.Instance.GetParameter("NpcRefreshTime"));
			// The slider shows the remaining seconds as a fraction of the "NpcRefreshTime"
			// parameter, e.g. 300 left of 600 gives 0.5. It reads the time fetched in the step
			// above.
			Timeslider.value=(float)(time- DatabaseManager.SysTime)/NpcRefreshTime;
		}
		

        if (monsterHpTf != null)
        {
            monsterHpTf.position = GameUtils.World2UIPosition(mTransform.position + hpOffset);
        }

        SetAnimator();
    }

    void SetAnimator()
    {
        if (animator == null)
        {
            return;
        }

        //判断动作时间是否结束
        if (UnityEngine.Time.realtimeSinceStartup > endTime)
        {
            //判断是否设置过动作 死亡-主动删除 攻击-继续攻击 其它-随机动作
            if (!string.IsNullOrEmpty(action))
            {
                // Action names are Animator bool parameters, so the old one is reset before the
                // next one is set.
                animator.SetBool(action, false);

                if (action.Equals("IsDie"))
                {
                    Message.instance.Send(9047,posX,posY);//删除怪物
                    return;
                }
            }
            action = string.Empty;

            if (isAttack)
            {
                SetAttack();
            }
            else
            {
                // rand runs from 0 to 999. Above 700 plays the idle action for 3 seconds, 401 to
                // 700 walks, and 0 to 400 waits 3 to 5 whole seconds with no action.
                int rand = UnityEngine.Random.Range(0, 1000);
                if (rand > 700)
                {
                    SetXiuXian();
                }
                else if (rand > 400)
                {
                    SetWalk();
                }
                else
                {
                    endTime = UnityEngine.Time.realtimeSinceStartup + UnityEngine.Random.Range(3, 6);
                }
            }
        }
        else
        {
            //没有结束行走则每帧一次移动管理
            if("IsWalk".Equals(action))
            {
                SetMove();
            }
        }
    }
    public void SetSclace()
    {
        // Both UI panels take the scene controller's current scale; SetEffectAndName also calls
        // this after creating them.
        float scale = GameMain.instance.SceneCtl.GetScale();

        if (monsterNameTf != null)
        {
            monsterNameTf.localScale = UnityEngine.Vector3.one * scale;
        }

        if (monsterHpTf != null)
        {
            monsterHpTf.localScale = UnityEngine.Vector3.one * scale;
        }
    }
    void SetAttack()
    {
        action = "IsAttack";
        animator.SetBool(action, true);
        // An attack lasts 15 seconds. When it ends with isAttack still set, SetAnimator starts
        // another attack.
        mTransform.localRotation = UnityEngine.Quaternion.LookRotation(lookDirection, UnityEngine.Vector3.up);
        endTime = UnityEngine.Time.realtimeSinceStartup + 15;
    }

    void SetXiuXian()
    {
        action = "IsXiuXian";
        animator.SetBool(action, true);
        endTime = UnityEngine.Time.realtimeSinceStartup + 3;
    }

    void SetWalk(bool isAttack = false)
    {
        action = "IsWalk";
        animator.SetBool(action, true);

        UnityEngine.Vector3 targetPos;
        float speed = moveSpeed;
        if (isAttack)
        {
            targetPos = worldPos;
            // An attack walk heads straight to worldPos, without the random offset.
            speed *= 3;
        }
        else
        {
            float offsetX = UnityEngine.Random.Range(-randomMax, randomMax);
            float offsetZ = UnityEngine.Random.Range(-randomMax, randomMax);
            targetPos = new UnityEngine.Vector3(worldPos.x + offsetX, mTransform.position.y, worldPos.z + offsetZ);
        }

        startPos = mTransform.position;
        direction = targetPos - startPos;
        distance = direction.magnitude;

        direction.Normalize();
        targetQuat = UnityEngine.Quaternion.LookRotation(direction, UnityEngine.Vector3.up);

        startTime = UnityEngine.Time.realtimeSinceStartup;
        // Walk time is distance divided by speed, e.g. 0.3 units at 0.2 takes 1.5 seconds. SetMove
        // uses startTime and endTime to place the model along the way.
        endTime = startTime + distance / speed;
    }

    void SetMove()
    {
        mTransform.localRotation = UnityEngine.Quaternion.Lerp(mTransform.localRotation, targetQuat, UnityEngine.Time.deltaTime * 2);
        float moveDis = (UnityEngine.Time.realtimeSinceStartup - startTime) / (endTime - startTime) * distance;
        mTransform.position = startPos + direction * moveDis;
    }

    void SetDie()
    {
        action = "IsDie";
        animator.SetBool(action, true);

        startTime = UnityEngine.Time.realtimeSinceStartup;
        // After 2.5 seconds SetAnimator sees the death action end and sends 9047 instead of
        // choosing a new action.
        endTime = startTime + 2.5f;

        PlaySound(monsterType);
    }

    void PlaySound(eMonsterType type)
    {
        int soundID = 0;

        switch (type)
        {
            case eMonsterType.Warrior:
                // Any type not listed passes 0 to Play.
                soundID = 76;
                break;
            case eMonsterType.FaerieDragon:
                soundID = 78;
                break;
            case eMonsterType.Knight:
                soundID = 80;
                break;
            case eMonsterType.SiegeBeast:
                soundID = 82;
                break;
            case eMonsterType.Magician:
                soundID = 84;
                break;
        }

        SoundManager.instance.Play(soundID);
    }

    void UnderAttack(UnityEngine.Vector3 dir, bool isWin)
    {
        if (isWin)
        {
            // On a win, the monster is handed off through 9046 as a Monster snapshot of its
            // current transform and removed from the map database; no animation changes here.
            Monster monster = new Monster(res, worldPos, level, monsterType, posX, posY, dir);
            monster.SetTf(mTransform);

            Message.instance.Send(9046, monster);
            DatabaseManager.MapDatabase.RemoveMapMonster(posX, posY);
        }
        else
        {
            // Otherwise the attack is counted, dir is kept for facing during SetAttack, and the
            // monster walks quickly to worldPos first.
            attackNum++;
            lookDirection = dir;
            this.isWin = isWin;

            isAttack = true;
            SetWalk(isAttack);
        }
    }

    void BattleEnd()
    {
        isAttack = false;

        attackNum--;
        if (attackNum <= 0)
        {
            // A zero endTime makes the next SetAnimator end the current action and pick another;
            // with isAttack cleared, that is a random idle choice.
            endTime = 0;
        }

        if (isWin)
        {
            SetDie();
        }
    }

    public void Clear()
    {
        isAttack = false;
        endTime = 0;
        attackNum = 0;

        effect.Clear();
        // With animator null, SetAnimator returns at once from then on.
        animator = null;

        if (monsterNameObj != null)
        {
            PoolManager.Instance.AddToPool("MapMonsterName", monsterNameObj);
            monsterNameObj = null;
        }

        if (monsterNameTf != null)
        {
            UIManager.Instance.RemoveChild(monsterNameTf);
            monsterNameTf = null;
        }

        if (monsterHpObj != null)
        {
            PoolManager.Instance.AddToPool("MapMonsterHp", monsterHpObj);
            monsterHpObj = null;
        }

        if (monsterHpTf != null)
        {
            UIManager.Instance.RemoveChild(monsterHpTf);
            monsterHpTf = null;
        }

        // Unsubscribing both commands stops RecvMsg from acting on a cleared monster.
        Message.instance.Remove(9043, this);
        Message.instance.Remove(9044, this);
    }

    public void Dispose()
    {
        Clear();

        if (gameObject != null)
        {
            // Only an object given to the GameObject constructor is destroyed here; with the
            // Transform constructor, the object is left to its owner.
            UnityEngine.Object.Destroy(gameObject);
            gameObject = null;
        }

        mTransform = null;
        effect = null;
    }
}
