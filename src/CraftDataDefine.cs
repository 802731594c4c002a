/*
 * Declares two record types for table rows, an RGB entry and a craft item with its flags, sizes
 * and zoom; their public fields let JsonMapper fill them by name, and ToString prints them on one
 * line.
 */
using UnityEngine;

public class BlockRGBDefine
{
    public int ID; //ID
    public int R;
    public int G;
    public int B;

    public override string ToString()
    {
        return string.Format(
            "ID: {0},R: {1} G: {2}, B: {3},",
            ID, R, G, B
        );
    }
}

public class CraftDataDefine
{
    public int ID; //ID
    public int Item_ID;
    public string Item;  //名字
    public string Materials; //素材
    public int PlayerLevel; //玩家等级
    public int Limit; //数量限制
    /// <summary>
    /// Flag fields here are ints rather than bools; the CanPlace comment gives 1 or 0 as its
    /// values.
    /// </summary>
    public int Placable; //可否摆放
    public int Eatable;//可食用
    public int HasTabletop; //是否有桌面
    public int CanPlace;//是否可放置在桌面上1 or 0
    public int WallDecor; //是否壁饰如果可以放置在墙上就是可摆饰不然就只能放在地上
    public int IsRug;//是否地毯
    public string Description;  //描述
    public string Effect; //效果
    /// <summary>
    /// Sizes and offsets are kept as raw strings and are not parsed in this class.
    /// </summary>
    public string HorizontalSize;//占格子的数量
    public string TableSize;//桌面大小
    public string Offsets;//放置位置偏移量
    public double Zoom;//模型缩放

    public override string ToString()
    {
        return string.Format(
            "ID: {0},Item_ID: {1} Item: {2}, Materials: {3},PlayerLevel: {4},Limit: {5},Placable: {6},Eatable: {7},HasTabletop: {8},CanPlace: {9},WallDecor: {10},IsRug: {11},Description: {12},Effect: {13},HorizontalSize: {14},TableSize: {15},Offsets: {16},Offsets: {17}",
            ID, Item_ID, Item, Materials, PlayerLevel, Limit, Placable, Eatable, HasTabletop, CanPlace, WallDecor, IsRug, Description, Effect, HorizontalSize, TableSize, Offsets, Zoom
        );
    }
}
