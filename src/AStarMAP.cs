using UnityEngine;

/// <summary>
/// The path grid: width x height cells of unitSize from start. Cell (x, y) lies at
/// start + (unitSize.x * x, 0, unitSize.z * y).
/// </summary>
public class AStarMAP
{
    public int m_width;
    public int m_height;
    public Vector3 m_start;
    public Vector3 m_unitSize;
    public AStarNode[,] m_nodes;

    public AStarMAP(int width, int height, Vector3 start, Vector3 size, Vector3 unitSize)
    {
        m_width = width;
        m_height = height;
        m_start = start;
        m_unitSize = unitSize;
        m_nodes = new AStarNode[width, height];
    }

    public void setNode(AStarNode node, int x, int y)
    {
        m_nodes[x, y] = node;
    }

    /// <summary>
    /// The cell nearest to pos, or null off the grid.
    /// </summary>
    public AStarNode getNode(Vector3 pos)
    {
        int x = (int)System.Math.Round((pos.x - m_start.x) / m_unitSize.x);
        int y = (int)System.Math.Round((pos.z - m_start.z) / m_unitSize.z);
        if (x < 0 || y < 0 || x >= m_width || y >= m_height)
        {
            return null;
        }
        return m_nodes[x, y];
    }
}
