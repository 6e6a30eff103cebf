/*
 * Drives an HP or shield gauge from CurHp and MaxHp. Callers set the values, then Refresh pushes
 * the rate to the front bar and, unless bSetMaxHP is true, to the animating back bar, and shows or
 * hides the object by scale.
 */
using System;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class UIHp : MonoBehaviour
{
    private long _maxHp = 0;
    private long _curHp = 0;
    public bool ForceShow;
    public bool HideWhenMax = true;
    public RectTransform GaugeFrame;
    public GaugeBar GaugeBar;
    public AnimatingGaugeBar BackGaugeBar;
    public Type HPType = Type.HP;

    public enum Type
    {
        HP,
        Shield,
    }

    public long MaxHp
    {
        get { return _maxHp; }
        set { _maxHp = value; }
    }
    public long CurHp
    {
        get { return _curHp; }
        set { _curHp = value; }
    }
    
    public void Initialize()
    {
        BackGaugeBar.Initialize();
    }

    public void Refresh(bool bSetMaxHP = false)
    {
        var rate = (float)Utilities.FFInteger.Rate(_curHp, _maxHp);

        GaugeBar.SetRate(rate);
        if (bSetMaxHP == false)
        {
            BackGaugeBar.SetRate(rate);
        }

        // && binds tighter than ||, so it hides when full without ForceShow and with HideWhenMax,
        // or when a shield gauge is at 0, which ForceShow does not override.
        if (!ForceShow && HideWhenMax && _curHp == _maxHp || HPType == Type.Shield && _curHp == 0)
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
