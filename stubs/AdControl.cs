using System;
using UnityEngine;

/// <summary>
/// Stand-in for the ad service, which is not here: it logs the request and answers that no ad
/// was shown.
/// </summary>
public class AdControl : ControlsBase<AdControl>
{
    public void ShowAd(string id, Action onShown, Action onFailed)
    {
        Debug.Log("[ad] request " + id + ": no ad shown");
        onFailed();
    }
}
