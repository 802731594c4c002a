/*
 * Holds one grid cell for A* path search: a wall flag, grid and world position, parent link, and
 * the G and H costs whose sum is CostF.
 */
using UnityEngine;

public class AStarNode
{
    public AStarNode(bool _isWall,Vector3 _pos, int _x,int _z)
    {
        isWall = _isWall;
        pos = _pos;
        posX = _x;
        posZ = _z;
    }

    public bool isWall;   //是否可通行
    public int posX;
    /// <summary>
    /// The constructor does not set this, so it stays 0 unless assigned.
    /// </summary>
    public int posY;
    public int posZ;
    public Vector3 pos;
    public AStarNode parentNode;   //父点
    public int costG;   //到起始点的距离
    public int costH;   //到终点的距离
    public int CostF => costG + costH;   //总距离

}
