/*
 * Holds game-wide state: Init loads the saved UserInfo through SaveDataManager, initGame resets
 * the round counters for a mission, OnPause writes the save back, and isInCamera tests whether a
 * point is on screen.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class GameManager : Singleton<GameManager>
{
    protected override void Init()
    {
        // ReadData must run before getUserInfo, so the returned object is the loaded one rather
        // than the default made in SaveDataManager.Init.
        Singleton<SaveDataManager>.Instance.ReadData();
        m_UserInfo = Singleton<SaveDataManager>.Instance.getUserInfo();
        // An empty name gets a random one from AppConst.Nk_name. It is written to storage when
        // OnPause calls SaveData.
        if (m_UserInfo.UserName.Length <= 0)
        {      
            m_UserInfo.UserName = getRandName();
        }
    }
    public List<PlayerView> m_playerInfos = new List<PlayerView>();
    public UserInfo m_UserInfo;
    public MainMenu m_mainMenu;

    public int m_cityInd;
    public int m_gametimes;

    public int m_killNum;
    public GameManager()
    {
    }
    public void initGame(int ind)
    {
        //清空队伍列表
        m_playerInfos.Clear();
        //生成队伍玩家
        MissionModels mission = AppConst.g_missionDatas[ind];
        for (int i = 0; i < mission.m_playerMaxs; i++)
        {

        }
        m_gametimes = 90;

        m_killNum = 0;
    }

    public void startGame()
    {
       

    }

    public void pauseGame()
    {
    }
    public void resumeGame()
    {
    }
    public void OnPause()
    {
        Singleton<SaveDataManager>.Instance.SaveData();
    }
    public void OnResume()
    {
    }
    public void endGame()
    {
    }
    public void saveGame()
    {

    }

    public bool isInCamera(Transform obj)
    {
        bool flag = false;
        Camera uiCamera = Camera.main;
        Vector3 pos = uiCamera.WorldToScreenPoint(obj.position);
        // The point counts as visible when its screen x and y both lie between 0.1 and the screen
        // size; for example, (0.05, 300) gives false, and (400, 300) on an 800×600 screen gives
        // true.
        if (pos.x >= 0.1f && pos.y >= 0.1f && pos.x <= Screen.width && pos.y <= Screen.height)
        {
            flag = true;
        }
        return flag;
    }
    public string getRandName()
    {
        // Picks an index from 0 up to, not including, the list length.
        int ind = UnityEngine.Random.Range(0, AppConst.Nk_name.Length);
        return AppConst.Nk_name [ind];
    }



}
