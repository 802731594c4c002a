/*
 * Declares the record types for the game's data tables: materials, stats, quests, skills, card
 * draws, speed-ups, NPC outfits, adventurer talks, quest areas, names, player and NPC levels, and
 * skill generation. Each is a plain class of public fields that LitJson's JsonMapper fills by
 * field name, as ConfigDataManager.LoadJson<T> does for a List<T>, so a renamed field no longer
 * receives its JSON value. Fields whose keys are absent keep their defaults: 0 for numbers and
 * null for strings. Each ToString joins the fields into one labelled line with string.Format.
 */
using UnityEngine;

/// <summary>
/// Each row carries both ID and Item_ID; nothing in this class ties the two together or checks that
/// either is unique.
/// </summary>
public class MaterialsDataDefine
{
    public int ID; //ID
    public int Item_ID;
    public string Materials; //名字
    public int Type; //类型
    public int Location; //位置
    public int Obtain_Weight; //物品掉落权重
    public int Require_Level; //解锁者等级
    public int Price; //价格
    public int Value; //品质
    public string Description; //描述
    public int time; //作画/制作时间

    /// <summary>
    /// string.Format prints a null string as empty, so a row without a Description still formats.
    /// </summary>
    public override string ToString()
    {
        return string.Format(
            "ID: {0},ID: {1}, Materials: {2},Type: {3},Location: {4}, Obtain_Weight: {5}, Require_Level: {6},Price: {7},Value: {8},Description: {9},Time: {10}",
            ID, Item_ID, Materials, Type, Location, Obtain_Weight, Require_Level, Price, Value, Description, time
        );
    }
}

/// <summary>
/// Stats and StatsDescr are both raw strings and are not parsed by this class.
/// </summary>
public class StatsDataDefine
{
    public int ID; //ID
    public int Item_ID;
    public string Stats;
    public string StatsDescr;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},ID: {1}, Stats: {2}, StatsDescr: {3}",
            ID, Item_ID, Stats, StatsDescr
        );
    }
}

/// <summary>
/// QuestLength and QuestTimes are plain ints with no range checks here.
/// </summary>
public class QuestDataDefine
{
    public int ID; //ID
    public int Item_ID;
    public int QuestLength;
    public int QuestTimes;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},ID: {1}, QuestLength: {2}, QuestTimes: {3}",
            ID, Item_ID, QuestLength, QuestTimes
        );
    }
}

/// <summary>
/// This record is keyed by SkillID instead of ID, unlike the other records.
/// </summary>
public class SkillDataDefine
{
    public int SkillID;
    public int Item_ID;
    public string SkillName;
    public int CurrentSkillLevel;
    public int ExpRequired;
    public string Description;
    public int SkillData;
    public int SameSkill;
    public int GoodBad;
    public int Upgradable;

    public override string ToString()
    {
        return string.Format(
            "SkillID: {0},Item_ID: {1}, SkillName: {2}, CurrentSkillLevel: {3},ExpRequired: {4},Description: {5},SkillData: {6},SameSkill: {7},GoodBad: {8},Upgradable: {9}",
            SkillID, Item_ID, SkillName, CurrentSkillLevel, ExpRequired, Description, SkillData, SameSkill, GoodBad, Upgradable
        );
    }
}

public class DrawCardDefine
{
    public int ID;
    public int Item_ID;
    public string Item;
    public int Odds;
    public int Group;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},Item: {2},Odds: {3},Group: {4}",
            ID, Item_ID, Item, Odds, Group
        );
    }
}

public class SpeedUpDefine
{
    public int ID;
    public int Item_ID;
    public string ItemName;
    public int SpeedUpTime;
    public int DiamondValue;
    public int AdSpeedUpOdds;
    /// <summary>
    /// This is the only double field in this file, so it can hold a fractional value, while
    /// SpeedUpTime, DiamondValue and AdSpeedUpOdds are whole numbers.
    /// </summary>
    public double GemPerSec;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},ItemName: {2},SpeedUpTime: {3},DiamondValue: {4},AdSpeedUpOdds: {5},GemPerSec: {6}",
            ID, Item_ID, ItemName, SpeedUpTime, DiamondValue, AdSpeedUpOdds, GemPerSec
        );
    }
}

public class NpcOutfitDefine
{
    public int ID;
    public int Item_ID;
    public int Type;
    /// <summary>
    /// PartName_ and PartName are separate fields with separate JSON keys; ToString prints Part and
    /// PartName but not PartName_.
    /// </summary>
    public string PartName_;
    public string Part;
    public string PartName;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},Type: {2},Part: {3},PartName: {4}",
            ID, Item_ID, Type, Part, PartName
        );
    }
}

/// <summary>
/// Unlike its neighbours, this class name has no Define suffix; it matches the AdventurersTalks key
/// and file name that ConfigDataManager.Init registers.
/// </summary>
public class AdventurersTalks
{
    public int ID;
    public int Item_ID;
    public string Talks;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},Talks: {2}",
            ID, Item_ID, Talks
        );
    }

}

public class QuestAreaDefine
{
    public int ID;
    public int Item_ID;
    public string AreaName;
    public string AreaDescription;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},AreaName: {2},AreaName: {3}",
            ID, Item_ID, AreaName, AreaDescription
        );
    }
}

public class AdventurerNameDefine
{
    public int ID;
    public int Item_ID;
    public string AdventurerName;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},AdventurerName: {2}",
            ID, Item_ID, AdventurerName
        );
    }
}

public class QuestNameDefine
{
    public int ID;
    public int Item_ID;
    public string QuestName;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},QuestName: {2}",
            ID, Item_ID, QuestName
        );
    }
}

public class PlayerLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public string LevelupReward;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},LevelupReward: {4}",
            ID, Item_ID, Level, ExpRequired, LevelupReward
        );
    }
}

/// <summary>
/// This has the same shape as PlayerLevelDefine, plus ServeLimit.
/// </summary>
public class NpcLevelDefine
{
    public int ID;
    public int Item_ID;
    public int Level;
    public int ExpRequired;
    public int ServeLimit;
    public string LevelupReward;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},Level: {2},ExpRequired: {3},ServeLimit: {4},LevelupReward: {5}",
            ID, Item_ID, Level, ExpRequired, ServeLimit, LevelupReward
        );
    }
}

/// <summary>
/// SkillWeight is an int, so any weight loaded into it is a whole number.
/// </summary>
public class SkillGeneratorDefine
{
    public int ID;
    public int Item_ID;
    public int SkillNumber;
    public int SkillWeight;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1},SkillNumber: {2},SkillWeight: {3}",
            ID,Item_ID,SkillNumber,SkillWeight
        );
    }
}
