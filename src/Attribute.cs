/*
 * Holds a serializable stat whose raw min, current and max stay unscaled, while CurrentValue,
 * MinValue and MaxValue multiply them by (1 + percentage / 100) on each read; only SetCurrent and
 * ModifyCurrentByValue clamp current, through RangeCheck.
 */
using UnityEngine;
using System;

[Serializable]
public class Attribute
{
    public bool doRangeCheck;
    public float min;
    public float current;
    public float max;
    public float percentage;

    public float CurrentValue
    {
        // Example: current 50 with percentage 20 reads as 50 * 1.2 = 60.
        get { return current * (1 + (percentage / 100)); }
    }

    public float MinValue
    {
        get { return min * (1 + (percentage / 100)); }
    }

    public float MaxValue
    {
        get { return max * (1 + (percentage / 100)); }
    }

    public float Ratio
    {
        // The bonus factor is in both operands, so for any non-zero factor it cancels and this
        // equals current / max.
        get { return CurrentValue / MaxValue; }
    }

    public float Percentage
    {
        get { return percentage; }
    }

    public void SetCurrent(float value)
    {
        current = value;
        RangeCheck();
    }

    /// <summary>
    /// SetMax, ModifyMaxByValue and SetCurrentToMax skip RangeCheck, so lowering max can leave
    /// current above it.
    /// </summary>
    public void SetMax(float value)
    {
        max = value;
    }

    public void SetCurrentToMax()
    {
        current = max;
    }

    public void ModifyMinByValue(float value)
    {
        min += value;
    }

    public void ModifyCurrentByValue(float value)
    {
        current += value;
        RangeCheck();
    }

    public void ModifyMaxByValue(float value)
    {
        this.max += value;
    }

    public void ModifyPercentage(float percentage)
    {
        this.percentage += percentage;
    }

    public bool CurrentReachedMin()
    {
        // Exact equality holds after RangeCheck copies min into current, because both sides share
        // one factor.
        return this.CurrentValue == this.MinValue;
    }

    public bool ReachedMax()
    {
        return CurrentValue >= MaxValue;
    }

    private void RangeCheck()
    {
        // Only the upper clamp depends on doRangeCheck; the lower clamp to min always applies.
        if(doRangeCheck)
        {
            if (current > max)
            {
                current = max;
            }
        }
        if(current < min)
        {
            current = min;
        }
    }

    public void Set(Attribute a)
    {
        doRangeCheck = a.doRangeCheck;
        min          = a.min;
        current      = a.current;
        max          = a.max;
        percentage   = a.percentage;
    }

    public override string ToString()
    {
        return string.Format("[Attribute: CurrentValue={0}, MinValue={1}, MaxValue={2}, Ratio={3}, Percentage={4}]", CurrentValue, MinValue, MaxValue, Ratio, Percentage);
    }

    public static Attribute operator+(Attribute a, Attribute b)
    {
        // doRangeCheck is not combined, so the sum keeps its default false.
        Attribute r = new Attribute();
        r.min = a.min + b.min;
        r.current = a.current + b.current;
        r.max = a.max + b.max;
        r.percentage = a.percentage + b.percentage;
        return r;
    }
}
