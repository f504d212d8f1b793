/*
 * Holds a serialized value and its maximum and mirrors both into a BarScript. The current value is
 * kept clamped between 0 and the maximum.
 */
using System;
using UnityEngine;

[Serializable]
public class Stat
{
    [SerializeField]
    private BarScript bar;
    [SerializeField]
    private float maxVal;
    [SerializeField]
    private float currentVal;

    public float CurrentVal
    {
        get
        {
            return currentVal;
        }

        set
        {
            // With a maximum of 100, setting 120 stores and shows 100, and setting -5 stores and
            // shows 0.
            this.currentVal = Mathf.Clamp(value, 0, MaxVal);

            bar.Value = currentVal;
        }
    }
    public float MaxVal
    {
        get
        {
            return maxVal;
        }

        set
        {
            this.maxVal = value;
            bar.MaxValue = maxVal;
        }
    }
    /// <summary>
    /// Runs both setters on the serialized values so the bar matches them. MaxVal goes first
    /// because CurrentVal clamps against it.
    /// </summary>
    public void Initialize()
    {
        this.MaxVal = maxVal;
        this.CurrentVal = currentVal;
    }
}
