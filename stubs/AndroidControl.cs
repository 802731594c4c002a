using System;
using UnityEngine;

/// <summary>
/// Stand-in for the Android device, which is not here: it logs the vibration and the calls it
/// would hand to the device.
/// </summary>
public class AndroidControl : ControlsBase<AndroidControl>
{
    public void PlayShock(int ms)
    {
        Debug.Log("[device] vibrate " + ms + " ms");
    }

    public void CallAndroidFunc(string name, string arg, Action onSuccess, Action onFail)
    {
        Debug.Log("[device] call " + name + "(" + arg + ")");
    }
}
