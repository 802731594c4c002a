/*
 * Holds audio clip names as static string fields; they are not readonly, so assigning one changes
 * the name that every later reader gets.
 */
using UnityEngine;

public class AudioDefine
{
    //大厅音乐
    public static string HALL_BG = "bgm_lobby";
    public static string WXHH_BG = "WXHHbgm";
    public static string MATCH_BG = "bgm_cpt";
    //点击音乐
    public static string COMMON_BUTTON_CLICK = "B02";
    //吃Boss
    public static string FISH_CATCH_BOSS = "CoinLightMove";
    public static string CHANGE_GUN = "change_seat";
    public static string MAIN_WAVE_LOOP = "WaveBackground";
    public AudioDefine()
    {

    }

}
