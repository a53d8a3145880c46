/*
 * Checks the meter and colour-button scripts against the stubs. Screen fills the meter's fields,
 * hides the home button and submits the popup values. RunOneFrame writes a current reading to the
 * stub database and runs one Update of the given length. Read returns a path's stored JSON. The
 * stub database keeps its data in static dictionaries, so values and handlers from one test stay
 * visible to later tests in the same process.
 */
using System.Globalization;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    static FireBase_RLData Screen(string voltage, string costPerUnit)
    {
        var meter = new FireBase_RLData
        {
            Voltage_Val = new(), Current_Val = new(), Power_Val = new(), Energy_Val = new(), Cost_Val = new(), Time_Val = new(),
            switch_button = new(), Menu_switch = new(), Sp_Voltage = new() { text = voltage }, Cp_it = new() { text = costPerUnit },
            Error_Val_Ent = new(), Home_BT = new(), Pop_Up = new()
        };
        // Starts hidden, so the PopupValuesReachTheReadings check that Home_BT is active only
        // passes if Sp_I_Val turned it on.
        meter.Home_BT.SetActive(false);
        meter.Sp_I_Val();
        return meter;
    }

    /// <summary>
    /// Gets a value only because the stub calls a new handler at once with the stored value; an
    /// unwritten path gives null. The handler is never removed.
    /// </summary>
    static string Read(string path)
    {
        string json = null;
        FirebaseDatabase.DefaultInstance.GetReference(path).ValueChanged += (sender, e) => json = e.Snapshot.GetRawJsonValue();
        return json;
    }

    static void RunOneFrame(FireBase_RLData meter, string current, float seconds)
    {
        // The task is not awaited, because the stub stores the value and completes before
        // returning.
        FirebaseDatabase.DefaultInstance.GetReference("MeasuredData/Current").SetRawJsonValueAsync(current);
        Time.unscaledDeltaTime = seconds;
        meter.Update();
    }

    [Fact]
    public void ColourButtonTurnsGreenThenRed()
    {
        var button = new Change_Color { new1 = new Image() };
        button.colorchange();
        Assert.Equal(Color.green, button.new1.color);
        button.colorchange();
        Assert.Equal(Color.red, button.new1.color);
    }

    [Fact]
    public void PopupValuesReachTheReadings()
    {
        var meter = Screen("250", "8000");
        Assert.True(meter.Home_BT.activeSelf);
        Assert.False(meter.Pop_Up.activeSelf);
        meter.Click();
        // Expected power is 250 V × 4 A = 1000 W, run for 3600 s, one hour.
        RunOneFrame(meter, "4", 3600);
        Assert.Equal("250 Volts", meter.Voltage_Val.text);
        Assert.Equal("1000 Watts", meter.Power_Val.text);
        Assert.Equal("8", meter.Cost_Val.text);
    }

    [Fact]
    public void PopupWithoutVoltageStaysOpen()
    {
        var meter = Screen("", "8000");
        Assert.Equal("Please Enter Some Value", meter.Error_Val_Ent.text);
        Assert.False(meter.Home_BT.activeSelf);
        Assert.True(meter.Pop_Up.activeSelf);
    }

    [Fact]
    public void MeterShowsTheMeasuredCurrentThenSwitchesOff()
    {
        // German culture uses a comma as the decimal separator, so expecting "4.5 A" checks that
        // the readings keep a point whatever the culture.
        CultureInfo.CurrentCulture = new("de-DE");
        var meter = Screen("230", "8000");
        meter.Click();
        // Expected power is 230 × 4.5 = 1035 W. Over 3599.6 s that is about 1.035 kWh, expected as
        // "1 kWh", and the clock is expected at "00:59:59".
        RunOneFrame(meter, "4.5", 3599.6f);
        Assert.Equal("true", Read("MeasuredData/Menu"));
        Assert.Equal(new[] { "4.5 A", "1035 Watts", "1 kWh", "8", "00:59:59", "ON" },
            new[] { meter.Current_Val.text, meter.Power_Val.text, meter.Energy_Val.text, meter.Cost_Val.text, meter.Time_Val.text, meter.Menu_switch.text });
        Assert.Equal(Color.green, meter.switch_button.color);
        // A zero reading for one second is expected to leave the energy unchanged.
        RunOneFrame(meter, "0", 1);
        Assert.Equal("1 kWh", meter.Energy_Val.text);
        // The second click needs one more Update before the OFF state, the reset time and the
        // database writes are checked.
        meter.Click();
        meter.Update();
        Assert.Equal(("OFF", 0f), (meter.Menu_switch.text, meter.time));
        Assert.Equal(Color.red, meter.switch_button.color);
        Assert.Equal(("false", "0"), (Read("MeasuredData/Menu"), Read("MeasuredData/Current")));
    }
}
