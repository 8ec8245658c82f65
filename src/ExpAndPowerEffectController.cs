/*
 * Flies a UI-space effect toward a target transform each frame after Init is called. When the
 * vertical gap in main-camera world space exceeds 5 units, both points go through screen space
 * into that world, are interpolated there and are mapped back onto the UI plane; nearer, it
 * interpolates directly in UI space. On arrival within 0.01 units, a Power effect triggers the
 * manager's power-up display and removes itself at once, while an Exp effect waits for a timer
 * first. OnDisable cancels that timer, and Clear stops motion and releases the particle.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExpAndPowerEffectController : MonoBehaviour
{
    private Transform trans;
    private Transform targetTrans;
    private ParticleEntity effect;

    private EffectType type;

    private Vector3 effect3D;
    private Vector3 target3D;

    private Transform mainCameraTrans;
    private float mainCameraX;
    private float mainCameraY;

    private float moveSpeed = 1f;

    /// <summary>
    /// Non-zero while the Exp removal timer is registered.
    /// </summary>
    private int timeId;

    public bool isMoving = false;

    void Awake()
    {
        trans = transform;
        mainCameraTrans = GameMain.MainCamera.transform;

        isMoving = false;
    }

    void OnDisable()
    {
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
    }

    void Update()
    {
        if (isMoving)
        {
            Motion();
        }
    }

    public void Init(Transform targetTrans, EffectType type, ParticleEntity effect)
    {
        this.targetTrans = targetTrans;
        this.type = type;
        this.effect = effect;

        mainCameraX = mainCameraTrans.position.x;
        mainCameraY = mainCameraTrans.position.y;

        isMoving = true;

        // Power effects show the previous battle value at once; the new value is passed when the
        // effect lands.
        if (type == EffectType.Power)
        {
            ExpAndPowerManager.Instance.lbl_FightValueEffect.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.lastBattle);
            ExpAndPowerManager.Instance.OpenFightEffect(true);
        }
    }


    private void Motion()
    {
        if (Mathf.Abs(Vector3.Distance(trans.position, targetTrans.position)) <= 0.01f)
        {
            trans.position = targetTrans.position;
            isMoving = false;

            if (type == EffectType.Power)
            {
                ExpAndPowerManager.Instance.PowerUpEffect(DatabaseManager.PlayerDatabase.Player.lastBattle, (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Battle));
                ExpAndPowerManager.Instance.RemoveEft(this);
            }
            else if (type == EffectType.Exp && timeId == 0)
            {
                // TimerCallBack unregisters this timer on its first call, so the effect is removed
                // only once.
                timeId = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, true);
            }

            return;
        }
        else
        {
            Get3D();
            if (Mathf.Abs(target3D.y - effect3D.y) > 5f)
            {
                // Above the target, y is set to the target's height first, so only the remaining
                // axes are interpolated this frame.
                if (effect3D.y > target3D.y)
                {
                    effect3D.y = target3D.y;
                }

                // The factor is deltaTime * 3: at 60 fps it is about 0.05, so each frame covers
                // about 5% of the remaining distance.
                effect3D = Vector3.Lerp(effect3D, target3D, Time.deltaTime * moveSpeed * 3f);
                Vector3 pos = GameMain.MainCamera.WorldToScreenPoint(effect3D);
                pos = UIManager.UICamera.ScreenToWorldPoint(pos);
                // Flattened onto the UI plane.
                pos.z = 0;
                trans.position = pos;
            }
            else
            {
                trans.position = Vector3.Lerp(trans.position, targetTrans.position, Time.deltaTime * moveSpeed * 3f);
            }
        }
    }

    private void TimerCallBack(int value)
    {
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;

            ExpAndPowerManager.Instance.RemoveEft(this);
        }
    }


    /// <summary>
    /// Converts both UI positions into main-camera world positions through screen coordinates.
    /// </summary>
    private void Get3D()
    {
        effect3D = UIManager.UICamera.WorldToScreenPoint(trans.position);
        effect3D = GameMain.MainCamera.ScreenToWorldPoint(effect3D);

        target3D = UIManager.UICamera.WorldToScreenPoint(targetTrans.position);
        target3D = GameMain.MainCamera.ScreenToWorldPoint(target3D);
    }

    /// <summary>
    /// Stops motion. The particle is released only if it still exists, and the reference is then
    /// dropped so later calls return early.
    /// </summary>
    public void Clear()
    {
        isMoving = false;
        if (effect == null || effect.gameObject == null)
        {
            return;
        }

        ParticleManager.instance.Remove(effect);
        effect = null;
    }
}
