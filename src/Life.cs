/*
 * Holds a health value whose Max is _max raised by _percentage and rounded, and whose Current adds
 * that same rounded bonus to the raw _current, so the bonus raises both together without being
 * stored in _current.
 */
using System;
using UnityEngine;

[Serializable]
public class Life
{
    public float _current;
    public float _max;
    public float _percentage;

    private float _MaxAdd
    {
        get { return (float)Math.Round(_max * _percentage / 100f); }
    }

    public float Ratio { get { return Current / Max; } }
    public float Max { get { return (float)Math.Round(_max * (1f + _percentage / 100f)); } }
    /// <summary>
    /// Example: _max 100, _percentage 10, _current 40 give Max 110 and Current 50; Math.Round's
    /// default rounds midpoints to the even neighbour, so 2.5 becomes 2.
    /// </summary>
    public float Current { get { return _current + _MaxAdd; } }

    public void Set(float current, float max)
    {
        this._current = current;
        this._max = max;
    }

    public void Modify(float value)
    {
        _current += value;
        // The clamp compares raw values and has no lower bound, so _current can go negative;
        // ReachedMin tests the bonus-adjusted Current instead.
        if (_current > _max) _current = _max;
    }

    public void Modify(float currentValue, float maxValue)
    {
        _current += currentValue;
        _max += maxValue;
        if (_current > _max) _current = _max;
    }

    public void ModifyMax(float value)
    {
        _max += value;
    }

    public void ModifyPercentage(float value)
    {
        this._percentage += value;
    }

    public bool ReachedMin()
    {
        return Current <= 0;
    }

    public bool ReachedMax()
    {
        return Current >= Max;
    }

    public void Set (Life a)
    {
        _current = a._current;
        _max = a._max;
        _percentage = a._percentage;
    }

    public static Life operator+(Life a, Life b)
    {
        Life r = new Life();
        r._current = a._current + b._current;
        r._max = a._max + b._max;
        r._percentage = a._percentage + b._percentage;
        return r;
    }
}
