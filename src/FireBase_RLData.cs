using UnityEngine;
using Firebase.Database;
using UnityEngine.UI;

public class FireBase_RLData : MonoBehaviour
{
   public Text Voltage_Val;
   public Text Current_Val;
   public Text Power_Val;
   public Text Energy_Val;
   public Text Cost_Val;
   public Text Time_Val;
   public Image switch_button;
   public Text Menu_switch;
    bool flag;
    float Current = 0;
    private float Voltage = 230;
    float Power;
    float Energy;
    float Cost;
    public float time = 0f;
    public string I;
    public bool menu;
    public float per_unitCost;
    public Text Sp_Voltage;
    public Text Cp_it;
    public Text Error_Val_Ent;
    public GameObject Home_BT;
    public GameObject Pop_Up;
    /// <summary>
    /// Created on the first frame with menu on and reused afterwards.
    /// </summary>
    DatabaseReference Current_Ref;

    void Start()
    {
        
    }
    public void Update()
    {
            
        if (menu)
        {
            Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("MeasuredData/Menu").SetRawJsonValueAsync("true");

            Current_Ref ??= Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("MeasuredData/Current");
            // Removing before adding keeps exactly one subscription even though this runs every
            // frame.
            Current_Ref.ValueChanged -= FireBase_RLData_ValueChanged;
            Current_Ref.ValueChanged += FireBase_RLData_ValueChanged;

            time += Time.unscaledDeltaTime;
            Current_Val.text = I + " A";

            Power = (Voltage * Current);
            Power_Val.text = (Power.ToString() + " Watts");

            // Watts times seconds divided by 3,600,000 gives kWh, so 230 V at 10 A for one second
            // adds about 0.00064.
            Energy += Power * Time.unscaledDeltaTime / 3600000;
            Voltage_Val.text = (Voltage.ToString() + " Volts");

            float newEnergy = Mathf.Round(Energy);
            Energy_Val.text = (newEnergy.ToString() + " kWh");
            // Energy is rounded to whole kWh before the cost is computed, so the cost stays zero
            // until energy passes about half a kWh.
            Cost = (newEnergy) * (per_unitCost / 1000);
            Cost_Val.text = Cost.ToString();

            // For a time of 3725 s this gives 01:02:05.
            string hours = Mathf.Floor(time%216000 / 3600).ToString("00");
            string minutes = Mathf.Floor((time%3600/60)).ToString("00");
            string seconds = Mathf.Floor(time % 60).ToString("00");
            Time_Val.text = hours + ":" + minutes + ":" + seconds;
            switch_button.color = Color.green;
            Menu_switch.text = ("ON");

        }
        else
        {
            // Switching off resets elapsed time and energy and writes a zero current back.
            time = Energy = 0f;
            switch_button.color = Color.red;
            Menu_switch.text = ("OFF");
            Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("MeasuredData/Menu").SetRawJsonValueAsync("false");
            Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("MeasuredData/Current").SetRawJsonValueAsync("0");

        }
    }
    public void Click() {
        menu = !menu;
    }

    public void Sp_I_Val() {
        if (Sp_Voltage.text != string.Empty) {
        // float.Parse uses the current culture and throws on non-numeric text, which leaves the
        // popup open.
        Voltage = float.Parse(Sp_Voltage.text);
        per_unitCost = float.Parse(Cp_it.text);
        Home_BT.SetActive(true);
        Destroy(Pop_Up);
        }
        else
        {
            Error_Val_Ent.text = "Please Enter Some Value";
        }
    }

    private void FireBase_RLData_ValueChanged(object sender, ValueChangedEventArgs e)
    {
        // On error, Current keeps its previous value.
        if (e.DatabaseError != null)
        {
            Debug.LogError(e.DatabaseError.Message);
            return;
        }
        I = e.Snapshot.GetRawJsonValue();
        Current = float.Parse(I, System.Globalization.CultureInfo.InvariantCulture);
    }

}
