/*
 * Plays rounds from a fresh scene and checks the round clock, steering, the end-of-round sequence,
 * the catch, steal and kill rules, the defeat screen and catch-count milestones. Play builds the
 * scene and presses the menu's game button. Time then advances either by Host.Frame for one
 * Scene.Step or by Scene.Run for a number of seconds. Slot 0 in m_catchNum and Start.Runner is the
 * player; slots 1 to 8 are the rivals in m_computerplayer order. Several tests set m_gametimes or
 * m_catchNum directly to reach a case without playing it out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
    static GameManager Manager => Util.Singleton<GameManager>.Instance;

    static Scene Play()
    {
        Scene s = Start.Fresh();
        s.menu.clickGame();
        return s;
    }

    [Fact]
    public void StartingARoundRunsClockAndRunners()
    {
        Scene s = Play();
        Assert.False(s.menu.gameObject.activeSelf);
        Assert.True(s.game.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 0, 6), s.game.m_player.GetComponent<Rigidbody>().velocity);
        Vector3 rivalStart = s.game.m_computerplayer[0].position;
        Scene.Run(1);
        Assert.Equal("01:29", s.game.m_timeTxt.text);
        // The eight rivals each get a different colour index, and none takes 3, the fresh
        // profile's role index.
        int[] colours = s.game.m_computerplayer.Select(t => t.GetComponent<PlayerView>().m_playerColorInd).ToArray();
        Assert.Equal(8, colours.Distinct().Count());
        Assert.DoesNotContain(3, colours);
        // All nine runners, player included, must be started and playing the run animation.
        Assert.All(Enumerable.Range(0, 9).Select(i => Start.Runner(s, i)), r => Assert.True(r.m_isStartRun && r.m_Animation.IsPlaying("run")));
        Assert.NotEqual(rivalStart, s.game.m_computerplayer[0].position);
    }

    [Fact]
    public void SwipesAndKeysSteerThePlayer()
    {
        Scene s = Play();
        Rigidbody body = s.game.m_player.GetComponent<Rigidbody>();
        // A drag of 5 pixels on each axis leaves the starting velocity (0, 0, 6). A drag of (30,
        // 40) from the touch point gives x 2.16 and z 3.84, which together still sum to 6.
        Input.mousePosition = new Vector3(500, 500, 0);
        s.game.onTouchEnter();
        Input.mousePosition = new Vector3(505, 505, 0);
        s.game.onTouchMove();
        Assert.Equal(new Vector3(0, 0, 6), body.velocity);
        Input.mousePosition = new Vector3(530, 540, 0);
        s.game.onTouchMove();
        Assert.Equal(2.16f, body.velocity.x, 4);
        Assert.Equal(3.84f, body.velocity.z, 4);

        body.velocity = Vector3.zero;
        Vector3 before = s.game.m_player.position;
        // With the velocity zeroed, holding D and W for one frame moves the player 0.08 along both
        // x and z.
        Input.SetKey(KeyCode.D, true);
        Input.SetKey(KeyCode.W, true);
        Host.Frame(Scene.Step);
        Assert.Equal(before.x + 0.08f, s.game.m_player.position.x, 4);
        Assert.Equal(before.z + 0.08f, s.game.m_player.position.z, 4);
    }

    [Fact]
    public void RoundClockEndsInResultBestScoreAndMenu()
    {
        Scene s = Play();
        // Six seconds left and 40 catches put the round near its end with a score that must reach
        // the best score.
        Manager.m_gametimes = 6;
        s.game.m_catchNum[0] = 40;
        Host.Frame(Scene.Step);
        Assert.Equal("00:06", s.game.m_timeTxt.text);
        int figures = s.figures.childCount;
        // One second later six more figures have been spawned, and the last-seconds display shows
        // 00:05.
        Scene.Run(1);
        Assert.Equal(figures + 6, s.figures.childCount);
        Assert.True(s.lastTime.activeSelf);
        Assert.Equal("00:05", s.game.m_lastTimeTxt.text);
        // At 00:00 the result screen opens, the best score of at least 40 is saved and every
        // runner stops. Three seconds later loading replaces the result, and three more return to
        // the menu with the new best score.
        Scene.Run(5);
        Assert.Equal("00:00", s.game.m_timeTxt.text);
        Assert.True(s.result.gameObject.activeSelf);
        Assert.True(Manager.m_UserInfo.BestScore >= 40);
        Assert.Contains("\"BestScore\":" + Manager.m_UserInfo.BestScore, PlayerPrefs.GetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, ""));
        Assert.All(Enumerable.Range(0, 9).Select(i => Start.Runner(s, i)), r => Assert.False(r.m_isStartRun));
        Scene.Run(3);
        Assert.False(s.result.gameObject.activeSelf);
        Assert.True(s.loading.gameObject.activeSelf);
        Scene.Run(3);
        Assert.True(s.menu.gameObject.activeSelf);
        Assert.Equal("最佳成绩：" + Manager.m_UserInfo.BestScore, s.menu.m_bestScore.text);
    }

    [Fact]
    public void ClockShowsMinutesAndSeconds()
    {
        Scene s = Play();
        Manager.m_gametimes = 125;
        // loopTimes formats the remaining seconds before taking one off: 125 shows 02:05 and
        // leaves 124.
        s.game.loopTimes();
        Assert.Equal("02:05", s.game.m_timeTxt.text);
        Assert.Equal(124, Manager.m_gametimes);
    }

    [Fact]
    public void DetectorsCatchStealAndKnockOut()
    {
        Scene s = Play();
        Host.Frame(Scene.Step);
        PlayerView me = Start.Runner(s, 0);
        me.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // The player is parked at a fixed spot with no velocity, so figures and rivals can be
        // placed relative to it.
        me.transform.position = new Vector3(8, 0, -4);
        Host.Frame(Scene.Step);
        int mine = s.game.m_catchNum[0];

        // A figure still tagged Computer is free. One unit from the player it follows the player,
        // is retagged Role, adds one catch and triggers a 50 ms vibration.
        ComputerView fig = s.figures.GetComponentsInChildren<ComputerView>().First(c => c.tag == "Computer");
        fig.transform.position = me.transform.position + new Vector3(1, 0, 0);
        string log = Start.Log(() => Host.Frame(Scene.Step));
        Assert.Equal(me.transform, fig.m_flowObj);
        Assert.Equal("Role", fig.tag);
        Assert.Equal(mine + 1, s.game.m_catchNum[0]);
        Assert.Equal((mine + 1).ToString(), me.m_numtext.text);
        Assert.Contains("[device] vibrate 50 ms", log);

        PlayerView thief = Start.Runner(s, 2);
        // A rival whose count equals the player's cannot take the figure. With 20 it can: the
        // figure follows it, its count goes to 21, and the player's count drops back to its value
        // before the catch.
        s.game.m_catchNum[2] = mine + 1;
        fig.transform.position = thief.transform.position + new Vector3(1, 0, 0);
        Host.Frame(Scene.Step);
        Assert.Equal(me.transform, fig.m_flowObj);
        s.game.m_catchNum[2] = 20;
        fig.transform.position = me.transform.position;
        Host.Frame(Scene.Step);
        fig.transform.position = thief.transform.position + new Vector3(1, 0, 0);
        Host.Frame(Scene.Step);
        Assert.Equal(thief.transform, fig.m_flowObj);
        Assert.Equal(21, s.game.m_catchNum[2]);
        Assert.Equal(mine, s.game.m_catchNum[0]);

        PlayerView rival = Start.Runner(s, 1);
        // With the player on 5 against a rival on 1, touching knocks the rival out, raises the
        // kill count, shows the kill tip with the rival's name and vibrates for 100 ms.
        s.game.m_catchNum[0] = 5;
        s.game.m_catchNum[1] = 1;
        rival.transform.position = me.transform.position + new Vector3(1, 0, 0);
        log = Start.Log(() => Host.Frame(Scene.Step));
        Assert.False(rival.gameObject.activeSelf);
        Assert.Equal("击杀:1", s.game.m_killNumTxt.text);
        Assert.True(s.killTip.activeSelf);
        Assert.Equal(s.game.m_computerplayerName[1], s.game.m_KillNameTxt.text);
        Assert.Contains("[device] vibrate 100 ms", log);

        PlayerView killer = Start.Runner(s, 3);
        // With the player on 1 against 9 the outcome reverses: the player is knocked out, the
        // defeat screen opens and an ad is requested.
        s.game.m_catchNum[0] = 1;
        s.game.m_catchNum[3] = 9;
        killer.transform.position = me.transform.position + new Vector3(0, 0, 1);
        log = Start.Log(() => Host.Frame(Scene.Step));
        // The shown rank is the player's position in m_playersort, counted from 1.
        int rank = System.Array.IndexOf(s.game.m_playersort, 0) + 1;
        Assert.False(me.gameObject.activeSelf);
        Assert.True(s.fail.gameObject.activeSelf);
        Assert.Contains("[ad] request 3", log);
        // Rank and killer name are expected after three seconds; three more bring loading, and
        // three more bring the menu.
        Scene.Run(3);
        Assert.Equal("#" + rank, s.fail.m_showInd.text);
        Assert.Equal(s.game.m_computerplayerName[3], s.fail.m_KillName.text);
        Scene.Run(3);
        Assert.True(s.loading.gameObject.activeSelf);
        Scene.Run(3);
        Assert.True(s.menu.gameObject.activeSelf);
    }

    [Fact]
    public void AdShowsOnEveryOtherDefeat()
    {
        Scene s = Play();
        string log = Start.Log(() => { s.fail.show(2, "a"); s.fail.show(2, "a"); s.fail.show(2, "a"); });
        // Three defeats in a row are expected to log an ad twice; splitting on the marker gives
        // one more piece than there are occurrences.
        Assert.Equal(2, log.Split("[ad]").Length - 1);
    }

    [Fact]
    public void CatchRules()
    {
        MainGame g = Play().game;
        // Counts for slots 0 to 8.
        g.m_catchNum = new System.Collections.Generic.List<int> { 3, 3, 5, 1, 2, 7, 2, 1, 1 };
        // Equal counts (3 and 3) give no catch; 5 catches from 3, while 3 cannot catch from 5.
        Assert.False(g.canCatch(0, 1));
        Assert.True(g.canCatch(2, 0));
        Assert.False(g.canCatch(0, 2));
        // canKill(3) holds with the player on 3 and slot 3 on 1, but canKill(4) fails against 2.
        Assert.True(g.canKill(3));
        Assert.False(g.canKill(4));
        // Highest count first: 7 (slot 5), 5 (slot 2), the two 3s, the two 2s, then the three 1s,
        // with equal counts kept in slot order.
        g.sortList();
        Assert.Equal(new[] { 5, 2, 0, 1, 4, 6, 3, 7, 8 }, g.m_playersort);
    }

    [Fact]
    public void CatchMilestonesPullCameraBackAndFillBoard()
    {
        Scene s = Play();
        // 29 plus 1 reaches 30: the camera's maximum offset becomes 3, and the top board entry
        // shows the player's name, x30 and the player's colour.
        s.game.m_catchNum[0] = 29;
        s.game.addCatch(0, 1);
        Assert.Equal(3, s.game.m_cameraflow.moveOffsetMax);
        Assert.Equal(Manager.m_UserInfo.UserName, s.game.m_topName1.text);
        Assert.Equal("x30", s.game.m_topNum1.text);
        Assert.Equal(AppConst.g_colors[2], s.game.m_topLogo1.color);
        s.game.m_catchNum[0] = 58;
        // 58 plus 3 steps over 60 and leaves the offset at 3; taking 1 back lands exactly on 60
        // and sets it to 6.
        s.game.addCatch(0, 3);
        Assert.Equal(3, s.game.m_cameraflow.moveOffsetMax);
        s.game.addCatch(0, -1);
        Assert.Equal(6, s.game.m_cameraflow.moveOffsetMax);
    }
}
