using UnityEngine;
using Util;

public class LocalDataDefine
{
    //用户存档
    public const string LOCAL_KEY_USER_SAVEDATA = "user_savedata";
}

/// <summary>
/// Strings kept on the device under a key; a value is saved as soon as it is set.
/// </summary>
public class LocalDataManager : Singleton<LocalDataManager>
{
    public string getStringValue(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void setStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
