/*
 * Animates a numeric label toward a target value. IncreaceNum adds to the target and restarts the
 * clock, and Update eases the shown value toward the target over DurationTime, formatting it as a
 * diamond amount or a resource count.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
[AddComponentMenu("Custom/LabelAutoIncrease")]

public class LabelAutoIncrease : MonoBehaviour
{
    public bool IsDiamond;
    public long CurrNum;
    public long ExpectNum;
    public float DurationTime = 2f;
    private bool isGO = false;
    private UILabel LabObj;
    private float ElapsedTime;

    void Awake()
    {
        LabObj = gameObject.GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows num at once with nothing pending; Awake must already have fetched the label.
    /// </summary>
    public void InitValue(bool isDiamond, long num, float durationTime = 2f)
    {
        IsDiamond = isDiamond;
        CurrNum = num;
        ExpectNum = num;
        ElapsedTime = 0;
        DurationTime = durationTime;
        if (IsDiamond)
        {
            LabObj.text = MathUtil.SetDiamondNum(CurrNum);
        }
        else
        {
            LabObj.text = MathUtil.ResourceCountConversion(CurrNum);
        }

        isGO = false;
    }

    public void IncreaceNum(long num)
    {
        ExpectNum = ExpectNum + num;
        // The target is capped at 2,000,000,000.
        if (ExpectNum > 2000000000)
        {
            ExpectNum = 2000000000;
        }
        ElapsedTime = 0;
        isGO = true;
    }

    void Update()
    {
        if (isGO)
        {
            // Each frame blends the already-moved current value toward the target by
            // elapsed/duration, so it moves faster than linearly. Example going from 0 to 100 over
            // 2 s: at 0.5 s the blend is 0.25, giving 25; if the next frame comes at 1 s, the
            // blend is 0.5 of the remaining 75, giving 62. The cast truncates toward zero.
            double barpercentage = ElapsedTime / DurationTime;
            // Once elapsed passes the duration the blend is 1, so the value lands exactly on the
            // target and the animation stops.
            if (barpercentage > 1)
            {
                barpercentage = 1;
                CurrNum = (long)((1 - barpercentage) * CurrNum + barpercentage * ExpectNum);

                if (IsDiamond)
                {
                    LabObj.text = MathUtil.SetDiamondNum(CurrNum);
                }
                else
                {
                    LabObj.text = MathUtil.ResourceCountConversion(CurrNum);
                }
                isGO = false;
            }
            else
            {
                CurrNum = (long)((1 - barpercentage) * CurrNum + barpercentage * ExpectNum);
                if (IsDiamond)
                {
                    LabObj.text = MathUtil.SetDiamondNum(CurrNum);
                }
                else
                {
                    LabObj.text = MathUtil.ResourceCountConversion(CurrNum);
                }
                ElapsedTime += Time.deltaTime;
            }
        }
    }
}
