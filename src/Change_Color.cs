/*
 * Toggles an Image between red and green on each colorchange call, turning it green on the first
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Change_Color : MonoBehaviour
{ 
    public Image new1;
    bool flag = true;
    public void colorchange()
    {
        flag =! flag;
        if (flag)
        {
            new1.color = Color.red;
            
                
        }
        else
        {
            new1.color = Color.green;
        }
    }
}
