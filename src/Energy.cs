/*
 * Keeps a regenerating energy count in static state and saves it in PlayerPrefs, along with when
 * the current refill timer started. The Value setter controls that timer: it starts one when
 * energy falls below maxValue and none is running, and clears it at maxValue. Start must run first
 * because the setter reads this instance's fields, and Calculate then checks once a second for
 * elapsed units.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class Energy : MonoBehaviour {

    public int firstStartValue;
    public int maxValue;
    public float cooldown;
    public Text timer;
    public ShopItem infinityEnergy;

    private const string energyTimerKey = "LastEnergyTime";
    private const string energyValueKey = "EnergyValue";
    private static DateTime energyTimerStart = DateTime.MinValue;
    private static int currentValue;
    private static Energy instance;

    public static UnityEvent onValueChanged = new UnityEvent();

    public static int Value
    {
        get { return currentValue; }
        set
        {
            // A purchased infinite-energy item overrides any assigned amount.
            if (instance.infinityEnergy.HasReceipt)
                value = int.MaxValue;

            if (value < instance.maxValue && energyTimerStart == DateTime.MinValue)
                instance.StartEnergyTimer(DateTime.Now);
            else if (value >= instance.maxValue)
                instance.StopEnergyTimer();

            currentValue = value;
            PlayerPrefs.SetInt(energyValueKey, value);
            onValueChanged.Invoke();
        }
    }

    public static float ValuePercent { get { return (float)currentValue / instance.maxValue; } }

    void Start()
    {
        instance = this;

        if (!PlayerPrefs.HasKey(energyValueKey))
            Value = firstStartValue;
        else
        {
            // The saved start is restored before Value is assigned, so the setter does not restart
            // the timer at the current time and time passed while the app was closed still counts.
            energyTimerStart = DateTime.Parse(PlayerPrefs.GetString(energyTimerKey, DateTime.MinValue.ToString()));
            Value = PlayerPrefs.GetInt(energyValueKey);
        }

        InvokeRepeating("Calculate", 0, 1);
    }

    void Calculate()
    {
        if (energyTimerStart != DateTime.MinValue)
        {
            TimeSpan passed = DateTime.Now - energyTimerStart;

            TimeSpan rest = new TimeSpan(0, 0, (int)cooldown).Subtract(passed);
            // Shows the remaining time as minutes and two-digit seconds, so 65 seconds left shows
            // "1:05".
            timer.text = rest.Minutes + ":" + (rest.Seconds > 9 ? "" : "0") + rest.Seconds;

            // With cooldown 60 and 150 seconds passed, units is 2.
            int units = (int)(passed.TotalSeconds / cooldown);
            if (units > 0)
            {
                Value = (Value + units < maxValue) ? Value + units : maxValue;
                if (Value < maxValue)
                    StartEnergyTimer(energyTimerStart.AddSeconds(units * cooldown));
            }
        }
        else timer.text = string.Empty;
    }

    void StartEnergyTimer(DateTime time)
    {
        Debug.Log("StartTimer");
        energyTimerStart = time;
        PlayerPrefs.SetString(energyTimerKey, energyTimerStart.ToString());
        PlayerPrefs.Save();
    }

    void StopEnergyTimer()
    {
        Debug.Log("StopTimer");
        energyTimerStart = DateTime.MinValue;
        PlayerPrefs.DeleteKey(energyTimerKey);
        PlayerPrefs.Save();
    }

    public void Consume(int energy)
    {
        // Never goes below zero.
        Value = (Value > energy) ? Value - energy : 0;
    }
}
