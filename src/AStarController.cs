/*
 * Finds a four-way path over an AStarMAP's cells with A*. The from and to points are snapped to
 * the nearest cells, and every node's costs and parent are reset. Nodes are then taken from a
 * priority queue in order of CostF until the end cell comes out. Each step costs 10, and the
 * estimate is Manhattan distance times 10. Cost and parent fields live on the map's nodes, so a
 * returned path's parent links hold only until the next call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A* over an AStarMAP, stepping to the four side cells at a cost of 10 each.
/// </summary>
public class AStarController
{
    /// <summary>
    /// Paired by index, i = 0..3 step by (+1, 0), (-1, 0), (0, +1) and (0, -1) on x and z.
    /// </summary>
    private static readonly int[] m_stepX = { 1, -1, 0, 0 };
    private static readonly int[] m_stepZ = { 0, 0, 1, -1 };
    private AStarMAP m_map;

    public AStarController(AStarMAP map)
    {
        m_map = map;
    }

    /// <summary>
    /// The cells from the one at from to the one at to, in walking order. Empty when to is off the
    /// grid, a wall, or cannot be reached.
    /// </summary>
    public List<AStarNode> PeopleGoToWithNode(Vector3 from, Vector3 to)
    {
        List<AStarNode> path = new List<AStarNode>();
        AStarNode start = m_map.getNode(from);
        AStarNode end = m_map.getNode(to);
        // Only the end cell is checked for a wall; a start on a wall still searches outward.
        if (start == null || end == null || end.isWall)
        {
            return path;
        }
        // Costs and parents live on the shared map nodes, so leftovers from the last call are
        // wiped first.
        foreach (AStarNode node in m_map.m_nodes)
        {
            node.costG = 0;
            node.costH = 0;
            node.parentNode = null;
        }
        bool[,] closed = new bool[m_map.m_width, m_map.m_height];
        PriorityQueue<AStarNode, int> open = new PriorityQueue<AStarNode, int>();
        start.costH = distance(start, end);
        open.Enqueue(start, start.CostF);
        while (open.Count > 0)
        {
            AStarNode node = open.Dequeue();
            // A cell may be queued more than once when a cheaper route reaches it; the older,
            // stale entries are skipped here.
            if (closed[node.posX, node.posZ])
            {
                continue;
            }
            if (node == end)
            {
                // Following parents from the end and inserting at the front gives the start first,
                // with both ends included. If from and to fall in the same cell, the path has one
                // cell.
                for (AStarNode n = end; n != null; n = n.parentNode)
                {
                    path.Insert(0, n);
                }
                return path;
            }
            closed[node.posX, node.posZ] = true;
            for (int i = 0; i < 4; i++)
            {
                int x = node.posX + m_stepX[i];
                int z = node.posZ + m_stepZ[i];
                if (x < 0 || z < 0 || x >= m_map.m_width || z >= m_map.m_height)
                {
                    continue;
                }
                AStarNode next = m_map.m_nodes[x, z];
                if (next.isWall || closed[x, z])
                {
                    continue;
                }
                int costG = node.costG + 10;
                // A null parent means the cell has not been reached yet, except on the start,
                // which keeps a null parent and is excluded. Otherwise only a lower G replaces the
                // parent.
                if (next.parentNode == null && next != start || costG < next.costG)
                {
                    next.costG = costG;
                    next.costH = distance(next, end);
                    next.parentNode = node;
                    open.Enqueue(next, next.CostF);
                }
            }
        }
        return path;
    }

    private int distance(AStarNode a, AStarNode b)
    {
        // Manhattan distance in step units: cells (1, 2) and (4, 0) give (3 + 2) x 10 = 50.
        return (System.Math.Abs(a.posX - b.posX) + System.Math.Abs(a.posZ - b.posZ)) * 10;
    }
}
