using UnityEngine;

public class AppConst
{
    public enum SceneEnum
    {
        login,
        main,
    }

    // Role colours; role colour ind uses g_colors[ind - 1].
    public static Color[] g_colors = new Color[]
    {
        new Color(0.93f, 0.26f, 0.21f),
        new Color(1.00f, 0.60f, 0.00f),
        new Color(1.00f, 0.92f, 0.23f),
        new Color(0.30f, 0.69f, 0.31f),
        new Color(0.00f, 0.74f, 0.83f),
        new Color(0.13f, 0.59f, 0.95f),
        new Color(0.61f, 0.15f, 0.69f),
        new Color(0.91f, 0.12f, 0.39f),
        new Color(0.47f, 0.33f, 0.28f),
    };

    public static MissionModels[] g_missionDatas = new MissionModels[]
    {
        new MissionModels { m_playerMaxs = 9 },
    };

    // The city map: a 60 x 60 square from (-30, 0, -30).
    public static CityModels[] g_cityDatas = new CityModels[]
    {
        new CityModels { m_mapStarPos = new Vector3(-30, 0, -30), m_mapSize = new Vector3(60, 0, 60) },
    };

    // One path grid cell: 2 on x and z.
    public static Vector3 mapUnitSize = new Vector3(2, 0, 2);

    public static string[] Nk_name = new string[]
    {
        "小明", "阿强", "大壮", "小红", "阿飞", "胖虎", "小美", "老王", "阿杰", "小白",
    };
}
