/*
 * Holds a city map's start corner and size; AppConst's one city is 60 by 60.
 */
using UnityEngine;

public class CityModels
{
    public Vector3 m_mapStarPos;   //地图起点
    public Vector3 m_mapSize;   //地图大小
}
