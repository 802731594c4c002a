/*
 * Keeps the player's UserInfo inside a private Data wrapper and moves it to and from local storage
 * as JSON, using Unity's JsonUtility under one key.
 */
using UnityEngine;
using System;
using Util;
using LitJson;

public class SaveDataManager : Singleton<SaveDataManager>
{
    private Data m_Data;
    protected override void Init()
    {
        m_Data = new Data();
        m_Data.UserData = new UserInfo();
    }

    public bool ReadData()
    {
        string jsonString = LocalDataManager.Instance.getStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, string.Empty);
        // If storage is empty or holds "{}", this returns false and leaves the default Data from
        // Init in place.
        if (jsonString == "{}" || string.IsNullOrEmpty(jsonString))
        {
            return false;

        }
        m_Data = JsonUtility.FromJson<Data>(jsonString);
        return true;
    }

    public void SaveData()
    {
        string jsonString = JsonUtility.ToJson(m_Data);
        LocalDataManager.Instance.setStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, jsonString);
    }

    public UserInfo getUserInfo()
    {
        return m_Data.UserData;
    }

    [Serializable]
    private class Data
    {
        public UserInfo UserData;
        
    }

  
}
