/*
 * Checks A* grid paths, figures following a recruiter, markers for rivals off screen, the
 * following camera with see-through buildings, and facing angles. Play starts a round and runs one
 * frame before returning the scene. AssertWalkable is the shared path check.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    static Scene Play()
    {
        Scene s = Start.Fresh();
        s.menu.clickGame();
        Host.Frame(Scene.Step);
        return s;
    }

    static void AssertWalkable(List<AStarNode> path)
    {
        // Starting at 1 compares each node with the one before it, so every step must leave walls
        // alone and move exactly one cell along x or z. The first node's own wall flag is not
        // checked.
        for (int i = 1; i < path.Count; i++)
        {
            Assert.False(path[i].isWall);
            Assert.Equal(1, System.Math.Abs(path[i].posX - path[i - 1].posX) + System.Math.Abs(path[i].posZ - path[i - 1].posZ));
        }
    }

    [Fact]
    public void RunnersAndFiguresWalkCityPathsAndRecruitsFollow()
    {
        Scene s = Play();
        ComputerView fig = s.figures.GetComponentsInChildren<ComputerView>().First(c => c.tag == "Computer");
        Vector3 figStart = fig.transform.position;
        Scene.Run(2);
        PlayerView rival = Start.Runner(s, 1);
        Assert.NotEmpty(rival.m_movePath);
        AssertWalkable(rival.m_movePath);
        Assert.NotEmpty(fig.m_movePath);
        AssertWalkable(fig.m_movePath);
        // After two seconds both a rival and a free figure hold walkable paths, and the figure has
        // moved.
        Assert.NotEqual(figStart, fig.transform.position);

        // With the player as its follow target, the figure must close the horizontal gap within a
        // second; squared x-z lengths are compared and y is ignored.
        fig.m_flowObj = s.game.m_player;
        Vector3 gap = s.game.m_player.position - fig.transform.position;
        Scene.Run(1);
        Vector3 now = s.game.m_player.position - fig.transform.position;
        Assert.True(now.x * now.x + now.z * now.z < gap.x * gap.x + gap.z * gap.z);
    }

    [Fact]
    public void CityGridBlocksBorderAndBuildings()
    {
        Scene s = Start.Fresh();
        AStarController paths = s.city.m_AStarController;
        // A target off the grid and one inside a building both give an empty path.
        Assert.Empty(paths.PeopleGoToWithNode(new Vector3(-20, 0, -10), new Vector3(-30, 0, 0)));
        Assert.Empty(paths.PeopleGoToWithNode(new Vector3(-20, 0, -10), new Vector3(0, 0, 0)));
        List<AStarNode> path = paths.PeopleGoToWithNode(new Vector3(-6, 0, 0), new Vector3(6, 0, 0));
        AssertWalkable(path);
        Assert.Equal(new Vector3(-6, 0, 0), path.First().pos);
        Assert.Equal(new Vector3(6, 0, 0), path.Last().pos);
        Assert.True(path.Count > 7);
    }

    [Fact]
    public void PathsGoRoundWallsAndNeverToUnreachableCells()
    {
        // A 5 by 5 grid with cells 2 units apart. Column x = 2 is wall for z 0 to 3, and cell (4,
        // 4) is wall, which leaves (2, 4) as the only gap.
        AStarMAP map = new AStarMAP(5, 5, Vector3.zero, new Vector3(10, 0, 10), AppConst.mapUnitSize);
        for (int x = 0; x < 5; x++)
            for (int z = 0; z < 5; z++)
                map.setNode(new AStarNode(x == 2 && z < 4 || x == 4 && z == 4, new Vector3(2 * x, 0, 2 * z), x, z), x, z);
        AStarController paths = new AStarController(map);
        // Every shortest route from cell (0, 0) to (4, 0) crosses at (2, 4), for example (0,0),
        // (1,0) up to (1,4), (2,4), (3,4) down to (3,0), then (4,0): 13 nodes.
        List<AStarNode> path = paths.PeopleGoToWithNode(Vector3.zero, new Vector3(8, 0, 0));
        AssertWalkable(path);
        Assert.Equal(13, path.Count);
        Assert.Contains(path, n => n.posX == 2 && n.posZ == 4);
        Assert.Equal(path, paths.PeopleGoToWithNode(Vector3.zero, new Vector3(8, 0, 0)));
        // A wall target and a point outside the grid both give an empty path, and walling the gap
        // leaves no route at all.
        Assert.Empty(paths.PeopleGoToWithNode(Vector3.zero, new Vector3(8, 0, 8)));
        Assert.Empty(paths.PeopleGoToWithNode(Vector3.zero, new Vector3(20, 0, 0)));
        map.setNode(new AStarNode(true, new Vector3(4, 0, 8), 2, 4), 2, 4);
        Assert.Empty(paths.PeopleGoToWithNode(Vector3.zero, new Vector3(8, 0, 0)));
    }

    [Fact]
    public void OffScreenRivalsGetEdgeMarkers()
    {
        Scene s = Play();
        Transform rival = s.game.m_computerplayer[0];
        // A rival 100 units to the right shows its marker 100 pixels inside the right half-width;
        // back beside the player, the marker hides.
        rival.position = s.game.m_player.position + new Vector3(100, 0, 0);
        Host.Frame(Scene.Step);
        ComPlayerLogoView logo = s.game.m_comPlayerLogoView[0];
        Assert.True(logo.gameObject.activeSelf);
        Assert.Equal(Screen.width / 2f - 100, logo.transform.localPosition.x, 3);
        rival.position = s.game.m_player.position;
        Host.Frame(Scene.Step);
        Assert.False(logo.gameObject.activeSelf);
    }

    [Fact]
    public void CameraFollowsAndBuildingsInTheWayTurnSeeThrough()
    {
        Scene s = Play();
        Transform player = s.game.m_player;
        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        player.position = new Vector3(8, 0, -10);
        Host.Frame(Scene.Step);
        // The camera sits 20 above the player and 2 behind it on z.
        Assert.Equal(player.position + new Vector3(0, 20, -2), s.camera.position);
        Material own = s.building.GetComponent<MeshRenderer>().material;
        // With the building between the player and the camera, its material is swapped for the
        // see-through one; once the player is clear, the same material instance comes back.
        player.position = s.building.position + new Vector3(0, -2, 2);
        Scene.Run(0.1f);
        Assert.Equal("Sharder/toushi", s.building.GetComponent<MeshRenderer>().material.name);
        player.position = new Vector3(8, 0, -10);
        Scene.Run(0.1f);
        Assert.Same(own, s.building.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void FacingFollowsDirection()
    {
        Scene s = Play();
        PlayerView runner = Start.Runner(s, 1);
        // The expected yaw is atan2(x, z) in degrees: (-1, -1) gives -135 and (1, -1) gives 135;
        // for the figure, (-1, 1) gives -45 and (0, -1) gives 180.
        runner.setVelocity(new Vector3(-1, 0, -1));
        Assert.Equal(-135, runner.transform.localRotation.eulerAngles.y, 3);
        runner.setVelocity(new Vector3(1, 0, -1));
        Assert.Equal(135, runner.transform.localRotation.eulerAngles.y, 3);
        ComputerView fig = s.figures.GetComponentsInChildren<ComputerView>()[0];
        fig.setVelocity(new Vector3(-1, 0, 1));
        Assert.Equal(-45, fig.transform.localRotation.eulerAngles.y, 3);
        fig.setVelocity(new Vector3(0, 0, -1));
        Assert.Equal(180, fig.transform.localRotation.eulerAngles.y, 3);
        ComPlayerLogoView logo = s.game.m_comPlayerLogoView[0];
        // The marker arrow turns the opposite way on z: (1, 1) gives -45 and (-1, -1) gives 135.
        logo.setJd(new Vector3(1, 0, 1));
        Assert.Equal(-45, logo.m_rota.localRotation.eulerAngles.z, 3);
        logo.setJd(new Vector3(-1, 0, -1));
        Assert.Equal(135, logo.m_rota.localRotation.eulerAngles.z, 3);
    }
}
