/*
 * Drives the start menu through a freshly built scene and checks what it shows, how its buttons
 * and name field change the shared user profile, and that the profile is saved to PlayerPrefs and
 * read back. Each test begins with Start.Fresh, which clears the saved profile and the singletons.
 * Passing keepProfile keeps the saved file so that a second start can read it. Tests that restart
 * call GameManager.OnPause first, before the new start reads the profile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Read through the singleton on every use, so after a restart it returns the new GameManager's
    /// profile rather than the one from before.
    /// </summary>
    static UserInfo User => Util.Singleton<GameManager>.Instance.m_UserInfo;

    [Fact]
    public void MenuOpensWithProfileAndRoundBehindIt()
    {
        Scene s = null;
        // s is assigned inside the lambda so that everything logged while the scene is built is
        // captured, including the background-music line.
        string log = Start.Log(() => s = Start.Fresh());
        Assert.True(s.menu.gameObject.activeSelf);
        Assert.False(s.game.gameObject.activeSelf);
        Assert.Equal("火柴人", s.menu.m_nameTxt.text);
        Assert.Equal("火柴人", s.nameField.text);
        Assert.Equal("最佳成绩：0", s.menu.m_bestScore.text);
        // A fresh profile has role index 3 and shows g_colors[2]; the colour tests below expect
        // the colour one below the role index.
        Assert.Equal(AppConst.g_colors[2], s.menu.m_nameTxt.color);
        Assert.Equal(AppConst.g_colors[2], s.menu.m_titleTxt.color);
        Assert.Equal(130, s.figures.childCount);
        Assert.Equal(9, s.players.childCount);
        Assert.Contains("[music] play bgm", log);
    }

    [Fact]
    public void ColourArrowsCycleRecolourAndSave()
    {
        Scene s = Start.Fresh();
        // From role 3, three left presses go to 2, then 1, then wrap round to 9.
        s.menu.clickChangeLeft();
        s.menu.clickChangeLeft();
        s.menu.clickChangeLeft();
        Assert.Equal(9, User.UserRoleInd);
        // One right press from 9 wraps to 1, whose colour is g_colors[0] on both the menu name and
        // the player's number badge.
        s.menu.clickChangeRight();
        Assert.Equal(1, User.UserRoleInd);
        Assert.Equal(AppConst.g_colors[0], s.menu.m_nameTxt.color);
        Assert.Equal(AppConst.g_colors[0], Start.Runner(s, 0).m_numBg1.color);
        // The new index is already in the saved JSON without a pause.
        Assert.Contains("\"UserRoleInd\":1", PlayerPrefs.GetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, ""));
    }

    [Fact]
    public void RandomNameButtonFillsNameAndField()
    {
        Scene s = Start.Fresh();
        s.menu.clickRandName();
        Assert.Contains(User.UserName, AppConst.Nk_name);
        Assert.Equal(User.UserName, s.menu.m_nameTxt.text);
        Assert.Equal(User.UserName, s.nameField.text);
    }

    [Fact]
    public void NameFieldStoresOnEndOfEditAndEmptySavedNameGetsRandomOne()
    {
        Scene s = Start.Fresh();
        // Setting the text alone leaves the profile name unchanged; only the end-of-edit event
        // stores it.
        s.nameField.text = "Zed";
        Assert.Equal("火柴人", User.UserName);
        s.nameField.onEndEdit.Invoke("Zed");
        Assert.Equal("Zed", User.UserName);
        // A filtered word at the front is expected to be masked as four asterisks, keeping the
        // rest.
        s.nameField.onEndEdit.Invoke("shitZed");
        Assert.Equal("****Zed", User.UserName);

        // An empty name read back at the next start is expected to be replaced by a random name
        // from Nk_name, which the menu then shows.
        User.UserName = "";
        Util.Singleton<GameManager>.Instance.OnPause();
        s = Start.Fresh(keepProfile: true);
        Assert.Contains(User.UserName, AppConst.Nk_name);
        Assert.Equal(User.UserName, s.menu.m_nameTxt.text);
    }

    [Fact]
    public void SettingsButtonOpensSettings()
    {
        Scene s = Start.Fresh();
        s.menu.clickSys();
        Assert.True(s.menu.m_sysView.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeHandsDoBackToDevice()
    {
        Start.Fresh();
        Input.SetKey(KeyCode.Escape, true);
        string log = Start.Log(() => Host.Frame(Scene.Step));
        Assert.Contains("[device] call doback()", log);
        Assert.DoesNotContain("doback", Start.Log(() => Host.Frame(Scene.Step)));
    }

    [Fact]
    public void ProfileIsReadBackAcrossStarts()
    {
        Scene s = Start.Fresh();
        s.menu.clickChangeRight();
        User.BestScore = 12;
        s.nameField.onEndEdit.Invoke("Zed");
        User.SoundState = false;
        Util.Singleton<GameManager>.Instance.OnPause();

        string log = Start.Log(() => s = Start.Fresh(keepProfile: true));
        // SoundState was saved as false, so the second start must not log any music.
        Assert.DoesNotContain("[music]", log);
        Assert.Equal("Zed", s.menu.m_nameTxt.text);
        Assert.Equal("最佳成绩：12", s.menu.m_bestScore.text);
        // One right press from role 3 gives 4, so the colour is g_colors[3].
        Assert.Equal(AppConst.g_colors[3], s.menu.m_nameTxt.color);
    }

    [Fact]
    public void SavedProfileIsReadOnlyWhenThereIsOne()
    {
        Start.Fresh();
        SaveDataManager save = Util.Singleton<SaveDataManager>.Instance;
        // No saved string gives false; an empty JSON object also gives false and keeps the default
        // role 3; only an object with UserData reads true and applies its values.
        Assert.False(save.ReadData());
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, "{}");
        Assert.False(save.ReadData());
        Assert.Equal(3, save.getUserInfo().UserRoleInd);
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, "{\"UserData\":{\"UserRoleInd\":5}}");
        Assert.True(save.ReadData());
        Assert.Equal(5, save.getUserInfo().UserRoleInd);
    }
}
