/*
 * A serializable player profile whose field initializers give the values used when no save exists.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UserInfo
{
    public string UserName = "火柴人";
    public string UserId = string.Empty;
    public int UserRoleInd = 3;
    public bool SoundState = true;
    public bool ZhendState = true;

    public int BestScore = 0;
}
