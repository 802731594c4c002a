/// <summary>
/// Holds one mission setting, which AppConst's single mission sets to 9.
/// </summary>
public class MissionModels
{
    public int m_playerMaxs;   //队伍人数
}
