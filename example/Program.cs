// Plays the engine's part: creates the UI objects, presses the buttons and runs the frames.
using System;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;

var meter = new FireBase_RLData
{
    Voltage_Val = new(), Current_Val = new(), Power_Val = new(), Energy_Val = new(), Cost_Val = new(), Time_Val = new(),
    switch_button = new(), Menu_switch = new(), Sp_Voltage = new() { text = args[0] }, Cp_it = new() { text = args[1] },
    Error_Val_Ent = new(), Home_BT = new(), Pop_Up = new()
};
// Hidden first, so the printed state shows whether Sp_I_Val turned it on.
meter.Home_BT.SetActive(false);
meter.Sp_I_Val();
Console.WriteLine($"Popup: \"{meter.Error_Val_Ent.text}\" home button {meter.Home_BT.activeSelf} popup {meter.Pop_Up.activeSelf}");
// The popup is still open when the entered values were refused, so nothing is run.
if (meter.Pop_Up.activeSelf) return;

string menu = null, current = null;
var database = FirebaseDatabase.DefaultInstance;
// Subscribed before the click, so every write to these paths, including the one replayed at
// subscription, lands in menu and current.
database.GetReference("MeasuredData/Menu").ValueChanged += (sender, e) => menu = e.Snapshot.GetRawJsonValue();
database.GetReference("MeasuredData/Current").ValueChanged += (sender, e) => current = e.Snapshot.GetRawJsonValue();
meter.Click();
// Writes the current reading the way the measuring device would.
await database.GetReference("MeasuredData/Current").SetRawJsonValueAsync(args[2]);
Time.unscaledDeltaTime = 1;
// Each Update sees one second. The limit args[3] is parsed again on every pass.
for (int second = 0; second < int.Parse(args[3]); second++) meter.Update();
Show();
// A second click plus one frame, so the second Show reports the state after it.
meter.Click();
meter.Update();
Show();

var button = new Change_Color { new1 = new Image() };
// Called twice so both colours of the button are printed.
button.colorchange();
var first = button.new1.color;
button.colorchange();
Console.WriteLine($"Colour button: {first}, then {button.new1.color}");

void Show() => Console.WriteLine($"{meter.Voltage_Val.text}, {meter.Current_Val.text}, {meter.Power_Val.text}, {meter.Energy_Val.text}, cost {meter.Cost_Val.text}, {meter.Time_Val.text}, {meter.Menu_switch.text} {meter.switch_button.color}; device reads Menu {menu}, Current {current}");
