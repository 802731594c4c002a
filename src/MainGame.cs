/*
 * Drives one round of the game. initGame builds the city, the user's character and eight computer
 * characters, and resets every catch count to 1. startGame sets them running and starts a
 * one-second loopTimes countdown that spawns roles and ends the round at zero. Index 0 in
 * m_catchNum, m_computerplayerName and m_playersort is the user, and indices 1 to 8 are the
 * computers, whose transforms and edge logos sit one slot lower in m_computerplayer and
 * m_comPlayerLogoView. Each addCatch re-sorts the ranking and redraws the top-three board.
 * Keyboard and touch-drag input steer the user, and FixedUpdate pins edge logos for off-screen
 * computers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainGame : MonoBehaviour
{
    public Transform m_playerBg;
    public Transform m_compBg;
    public Transform m_cityBg;
    public FailView m_fialView;
    public WinView m_resultView;
    public CameraFlow m_cameraflow;
    public Transform m_player;
    public List<ComPlayerLogoView> m_comPlayerLogoView;
    public Transform m_KillTipBg;
    public Transform m_lastViewBg;
    public CityView m_CityView;
    /// <summary>
    /// Catch count per player, indexed 0 for the user and 1 to 8 for computers; initGame refills it
    /// with nine 1s.
    /// </summary>
    public List<int> m_catchNum = new List<int>();
    public List<Transform> m_computerplayer = new List<Transform>();
    public List<string> m_computerplayerName = new List<string>();
    /// <summary>
    /// Player indices ordered by catch count, highest first; sortList keeps it ordered and
    /// killByComp reads the user's rank from it.
    /// </summary>
    public int[] m_playersort = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
    public Transform m_topNameBg1;
    public Transform m_topNameBg2;
    public Transform m_topNameBg3;
    public Text m_topName1;
    public Text m_topName2;
    public Text m_topName3;
    public Text m_topNum1;
    public Text m_topNum2;
    public Text m_topNum3;
    public Image m_topLogo1;
    public Image m_topLogo2;
    public Image m_topLogo3;
    public Canvas m_Canvas;
    public Text m_KillNameTxt;
    /// <summary>
    /// Set in Start to the running instance so other scripts can reach it without a reference.
    /// </summary>
    public static MainGame m_MainGame;
    public Text m_timeTxt;
    public Text m_lastTimeTxt;
    public Text m_killNumTxt;
    /// <summary>
    /// Width and height of the area between m_sizeSPos and m_sizeEPos, used as the screen bounds
    /// when placing edge logos.
    /// </summary>
    public float m_width;
    public float m_height;
    public Transform m_sizeSPos;
    public Transform m_sizeEPos;
    /// <summary>
    /// Minus half the width and height, so positions measured from the bottom-left corner become
    /// positions relative to the centre.
    /// </summary>
    public Vector3 m_offset = new Vector3(0, 0, 0);
    void Start()
    {
        m_MainGame = this;
        Vector3 cha = m_sizeEPos.localPosition - m_sizeSPos.localPosition;
        m_width = Mathf.Abs(cha.x);
        m_height = Mathf.Abs(cha.y);
        // For example, a 1920 by 1080 span gives an offset of (-960, -540, 0).
        m_offset = new Vector3(-m_width / 2, -m_height / 2, 0);
    }

    void Update()
    {
        // Each held key moves the user by 0.08 local units per rendered frame, so the speed
        // depends on the frame rate; W and S move along z and A and D move along x.
        if (Input.GetKey(KeyCode.W))
        {
            Vector3 markPos = new Vector3(m_player.localPosition.x, m_player.localPosition.y, m_player.localPosition.z + 0.08f);
            m_player.localPosition = markPos;
        }

        if (Input.GetKey(KeyCode.S))
        {
            Vector3 markPos = new Vector3(m_player.localPosition.x, m_player.localPosition.y, m_player.localPosition.z - 0.08f);
            m_player.localPosition = markPos;
        }

        if (Input.GetKey(KeyCode.A))
        {
            Vector3 markPos = new Vector3(m_player.localPosition.x - 0.08f, m_player.localPosition.y, m_player.localPosition.z);
            m_player.localPosition = markPos;
        }
        if (Input.GetKey(KeyCode.D))
        {
            Vector3 markPos = new Vector3(m_player.localPosition.x + 0.08f, m_player.localPosition.y, m_player.localPosition.z);
            m_player.localPosition = markPos;
        }
    }

    /// <summary>
    /// Sorts m_playersort in place by descending m_catchNum. For each slot i, it swaps in any later
    /// index whose count is larger, so slot i ends up holding the largest remaining count. Equal
    /// counts are never swapped.
    /// </summary>
    public void sortList()
    {
        for (int i = 0; i < m_playersort.Length; i++)
        {
            for (int j = i; j < m_playersort.Length; j++)
            {
                if (m_catchNum[m_playersort[i]] < m_catchNum[m_playersort[j]])
                {
                    int temp = m_playersort[i];
                    m_playersort[i] = m_playersort[j];
                    m_playersort[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Resets the round state and rebuilds the scene; the ind argument is not read. addRoleObj must
    /// run before InitFlowObj, because it replaces m_player with the newly spawned user.
    /// </summary>
    public void initGame(int ind)
    {
        // Splits the remaining seconds into minutes and seconds, for example 125 gives 2 and 5,
        // which display as "02:05".
        int time = Util.Singleton<GameManager>.Instance.m_gametimes / 60;
        int time2 = Util.Singleton<GameManager>.Instance.m_gametimes % 60;


        m_catchNum.Clear();
        m_computerplayerName.Clear();
        m_playersort = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
        // The name list starts with the user's name, then gets nine random names, so name index 0
        // is the user and indices 1 to 9 follow.
        m_computerplayerName.Add(Util.Singleton<GameManager>.Instance.m_UserInfo.UserName);
        for (int i = 0; i < 9; i++)
        {
            m_catchNum.Add(1);
            m_computerplayerName.Add(Util.Singleton<GameManager>.Instance.getRandName());
        }


        // Minutes always get a leading "0"; seconds get one only below 10.
        string timestr = "0" + time;
        string timestr2 = "0" + time2;
        if (time2 >= 10)
        {
            timestr2 = time2 + "";
        }
        m_timeTxt.text = timestr + ":" + timestr2;
        m_killNumTxt.text = "击杀:" + Util.Singleton<GameManager>.Instance.m_killNum;
        addCity();
        addRoleObj();
        m_cameraflow.InitFlowObj(m_player);
        // Cleared so that startGame applies its starting push to the new user.
        m_isRun = false;
    }

    /// <summary>
    /// Gives each computer a distinct random colour from 1 to 9, skipping the user's colour. Each
    /// pick is removed from the pool, so no two computers share a colour; with eight computers, the
    /// eight remaining colours are used up exactly.
    /// </summary>
    public void randComColorInd()
    {
        List<int> catchList = new List<int>();

        for (int i = 1; i < 10; i++)
        {
            if (i != Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd)
            {
                catchList.Add(i);
            }
        }


        for (int i = 0; i < m_computerplayer.Count; i++)
        {
            int sind = Random.Range(0, catchList.Count);
            m_computerplayer[i].GetComponent<PlayerView>().m_playerColorInd = catchList[sind];
            catchList.Remove(catchList[sind]);
            m_computerplayer[i].GetComponent<PlayerView>().changeColor(m_computerplayer[i].GetComponent<PlayerView>().m_playerColorInd);
            m_comPlayerLogoView[i].setColor(m_computerplayer[i].GetComponent<PlayerView>().m_playerColorInd);
        }
    }

    /// <summary>
    /// Starts the one-second countdown immediately, switches every character to running, pushes the
    /// user forward along z at speed 6 once per round, then recolours the computers.
    /// </summary>
    public void startGame()
    {
        InvokeRepeating("loopTimes", 0.0f, 1.0f);
        m_player.GetComponent<PlayerView>().startRun();
        for (int i = 0; i < m_computerplayer.Count; i++)
        {
            m_computerplayer[i].GetComponent<PlayerView>().startRun();
        }
        if (!m_isRun)
        {
            m_isRun = true;
            m_player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 6);
        }
        randComColorInd();

        // Writes the user's name back into slot 0 of the leaderboard name list.
        m_computerplayerName[0] = Util.Singleton<GameManager>.Instance.m_UserInfo.UserName;
    }

    /// <summary>
    /// Always stops the countdown. Only a timer ending shows the result view, stops all characters
    /// and may raise the stored best score from the user's catch count; OnPause is called only when
    /// the best score changes.
    /// </summary>
    public void endGame(bool isTimeEnd)
    {
        CancelInvoke("loopTimes");
        if (isTimeEnd)
        {
            m_resultView.show();
            if (m_catchNum[0] > Util.Singleton<GameManager>.Instance.m_UserInfo.BestScore)
            {
                Util.Singleton<GameManager>.Instance.m_UserInfo.BestScore = m_catchNum[0];
                Util.Singleton<GameManager>.Instance.OnPause();
            }
            m_player.GetComponent<PlayerView>().doStop();
            for (int i = 0; i < m_computerplayer.Count; i++)
            {
                m_computerplayer[i].GetComponent<PlayerView>().doStop();
            }
        }
    }

    /// <summary>
    /// Stops the camera following and destroys every spawned character and city object under the
    /// two parents.
    /// </summary>
    public void clearGame()
    {
        m_cameraflow.ClearFlowObj();
        removeAllChild(m_playerBg);
        removeAllChild(m_compBg);
    }

    /// <summary>
    /// Runs once per second. It shows the remaining time before decrementing, so a value of 3
    /// displays "00:03" and leaves 2. When the value reaches 0 or less, it shows "00:00", stops
    /// repeating and ends the round through both GameManager and endGame(true).
    /// </summary>
    public void loopTimes()
    {
        if (Util.Singleton<GameManager>.Instance.m_gametimes <= 0)
        {
            m_timeTxt.text = "00:00";
            m_lastTimeTxt.text = "00:00";
            CancelInvoke("loopTimes");
            Util.Singleton<GameManager>.Instance.endGame();
            endGame(true);
            return;
        }

        // The last-seconds banner appears when exactly 5 seconds remain and hides itself 5 seconds
        // later.
        if (Util.Singleton<GameManager>.Instance.m_gametimes == 5)
        {
            showLastTime();
        }


        int time = Util.Singleton<GameManager>.Instance.m_gametimes / 60;
        int time2 = Util.Singleton<GameManager>.Instance.m_gametimes % 60;


        string timestr = "0" + time;
        string timestr2 = "0" + time2;
        if (time2 >= 10)
        {
            timestr2 = time2 + "";
        }
        // Each tick adds six new roles to the city.
        m_CityView.addRole();
        m_CityView.addRole();
        m_CityView.addRole();
        m_CityView.addRole();
        m_CityView.addRole();
        m_CityView.addRole();
        m_timeTxt.text = timestr + ":" + timestr2;
        m_lastTimeTxt.text = timestr + ":" + timestr2;
        Util.Singleton<GameManager>.Instance.m_gametimes--;
    }

    public void addCity()
    {
        m_CityView.initData(AppConst.g_cityDatas[0], m_compBg);
    }

    /// <summary>
    /// Spawns the user as player index 0 with the stored user colour at the city's user start
    /// point. It then spawns eight computers, each placed at its own city start point, with indices
    /// and initial colours 1 to 8; randComColorInd later replaces those colours.
    /// </summary>
    public void addRoleObj()
    {
        GameObject markObj = (GameObject)GameObject.Instantiate(ResourcesLoad.Load("Prefab/playerobj"));
        markObj.transform.SetParent(m_playerBg);
        markObj.transform.localScale = Vector3.one;
        markObj.GetComponent<PlayerView>().m_playerInd = 0;
        markObj.GetComponent<PlayerView>().m_playerColorInd = Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd;
        markObj.transform.position = m_CityView.m_userInitPos.position;
        m_player = markObj.transform;

        m_computerplayer.Clear();
        // The computer loop reads m_cupmInitPos[0..7] and m_comPlayerLogoView[0..7], so both need
        // at least eight entries.
        for (int i = 0; i < 8; i++)
        {
            GameObject data = (GameObject)GameObject.Instantiate(ResourcesLoad.Load("Prefab/playerobj"));
            data.transform.SetParent(m_playerBg);
            data.transform.localScale = Vector3.one;
            data.transform.position = m_CityView.m_cupmInitPos[i].position;
            data.GetComponent<PlayerView>().m_playerInd = i + 1;
            data.GetComponent<PlayerView>().m_playerColorInd = i + 1;
            m_computerplayer.Add(data.transform);
            m_comPlayerLogoView[i].setNum(1);
        }
    }

    /// <summary>
    /// Counts a kill by the user and shows the defeated computer's name in a banner for 5 seconds.
    /// </summary>
    public void killComp(int ind)
    {
        Util.Singleton<GameManager>.Instance.m_killNum++;
        m_killNumTxt.text = "击杀:" + Util.Singleton<GameManager>.Instance.m_killNum;
        m_KillNameTxt.text = m_computerplayerName[ind];
        showKillCompu();
    }

    /// <summary>
    /// Ends the user's run after a computer catches it. The countdown stops, edge logo updates
    /// stop, and the fail view receives the user's 1-based rank and the catching computer's name.
    /// The rank is the position of index 0 in m_playersort plus one, or 1 if it is not found.
    /// </summary>
    public void killByComp(int ind)
    {
        CancelInvoke("loopTimes");
        m_isRun = false;
        int index = 1;
        for (int i = 0; i < m_playersort.Length; i++)
        {
            if (m_playersort[i] == 0)
            {
                index = i + 1;
                break;
            }
        }
        m_fialView.show(index, m_computerplayerName[ind]);
    }

    /// <summary>
    /// The child count is read once. Destroy takes effect at the end of the frame, so children stay
    /// in place and the indices stay valid throughout the loop.
    /// </summary>
    private void removeAllChild(Transform tran)
    {
        int count = tran.childCount;
        for (int i = 0; i < count; i++)
        {
            if (tran.GetChild(i).transform != null)
            {
                UnityEngine.Object.Destroy(tran.GetChild(i).gameObject);
            }
        }
    }

    void showLastTime()
    {
        Invoke("showLastTimeEnd", 5);
        m_lastViewBg.gameObject.SetActive(true);
    }

    void showLastTimeEnd()
    {
        m_lastViewBg.gameObject.SetActive(false);
    }

    void showKillCompu()
    {
        Invoke("showKillCompuEnd", 5);
        m_KillTipBg.gameObject.SetActive(true);
    }

    void showKillCompuEnd()
    {
        m_KillTipBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// While the round runs, each computer gets an arrow logo only when its screen position is off
    /// the visible area. The logo is clamped 100 units inside the edge it left, or into the corner
    /// when it is off two edges, and setJd gets the computer's centred screen position. Computers
    /// that are on screen, or that are not running, have their logo hidden.
    /// </summary>
    void FixedUpdate()
    {
        if (m_isRun)
        {
            for (int i = 0; i < m_computerplayer.Count; i++)
            {
                if (!m_computerplayer[i].GetComponent<PlayerView>().m_isStartRun)
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(false);
                    continue;
                }
                Vector3 vor3 = Camera.main.WorldToScreenPoint(m_computerplayer[i].position);
                Vector3 jdTarPos = vor3 + m_offset;

                // Example: a computer at screen (-50, 300) with height 1080 puts its logo at (100,
                // 300) before centring, on the left edge at the same height.
                if (vor3.x < 0)
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(true);
                    if (vor3.y < 0)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(100, 100, 0) + m_offset;
                    }
                    else if (vor3.y > m_height)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(100, m_height - 100, 0) + m_offset;
                    }
                    else
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(100, vor3.y, 0) + m_offset;
                    }
                    m_comPlayerLogoView[i].setJd(jdTarPos);
                }
                else if (vor3.x > m_width)
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(true);
                    if (vor3.y < 0)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(m_width - 100, 100, 0) + m_offset;
                    }
                    else if (vor3.y > m_height)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(m_width - 100, m_height - 100, 0) + m_offset;
                    }
                    else
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(m_width - 100, vor3.y, 0) + m_offset;
                    }
                    m_comPlayerLogoView[i].setJd(jdTarPos);
                }
                else if (vor3.y < 0)
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(true);
                    if (vor3.x < 0)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(100, 100, 0) + m_offset;
                    }
                    else if (vor3.x > m_width)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(m_width - 100, 100, 0) + m_offset;
                    }
                    else
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(vor3.x, 100, 0) + m_offset;
                    }
                    m_comPlayerLogoView[i].setJd(jdTarPos);
                }
                else if (vor3.y > m_height)
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(true);
                    if (vor3.x < 0)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(100, m_height - 100, 0) + m_offset;
                    }
                    else if (vor3.x > m_width)
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(m_width - 100, m_height - 100, 0) + m_offset;
                    }
                    else
                    {
                        m_comPlayerLogoView[i].transform.localPosition = new Vector3(vor3.x, m_height - 100, 0) + m_offset;
                    }
                    m_comPlayerLogoView[i].setJd(jdTarPos);
                }
                else
                {
                    m_comPlayerLogoView[i].gameObject.SetActive(false);
                }
            }
        }
    }

    Vector3 m_touchSPos;

    /// <summary>
    /// Records where the drag began; onTouchMove measures each later position from this start
    /// point.
    /// </summary>
    public void onTouchEnter()
    {
        m_touchSPos = Input.mousePosition;
    }

    /// <summary>
    /// Turns the drag vector into a ground velocity. Drags of 10 pixels or less are ignored. Each
    /// axis gets 6 times its squared share of the squared length, with the sign restored, and
    /// screen y maps to world z. Example: a drag of (30, 40) gives 900/2500*6 = 2.16 and
    /// 1600/2500*6 = 3.84, so the velocity is (2.16, 0, 3.84).
    /// </summary>
    public void onTouchMove()
    {
        Vector3 endPos = Input.mousePosition;
        Vector3 cha = (endPos - m_touchSPos);
        float add = cha.x * cha.x + cha.y * cha.y;
        if (add <= 100)
        {
            return;
        }
        float x = (cha.x * cha.x / add) * 6;
        float y = (cha.y * cha.y / add) * 6;
        int x2 = 1, y2 = 1;
        if (cha.x < 0)
        {
            x2 = -1;
        }
        if (cha.y < 0)
        {
            y2 = -1;
        }
        Vector3 stv = new Vector3(x * x2, 0, y * y2);
        m_player.GetComponent<PlayerView>().setVelocity(stv);
    }

    public void onTouchExit()
    {
    }
    public bool m_isRun;
    /// <summary>
    /// A catch needs a strictly larger count than the target's, so equal counts cannot catch each
    /// other.
    /// </summary>
    public bool canCatch(int st, int endInd)
    {
        bool isCatch = false;
        if (m_catchNum[st] > m_catchNum[endInd])
        {
            isCatch = true;
        }

        return isCatch;
    }

    /// <summary>
    /// A player can be killed only when its catch count is 1 or less.
    /// </summary>
    public bool canKill(int ind)
    {
        bool isKill = false;
        if (m_catchNum[ind] <= 1)
        {
            isKill = true;
        }
        return isKill;
    }

    /// <summary>
    /// Adds num to a player's count and updates its on-screen numbers. For the user, it also
    /// vibrates and widens the camera's moveOffsetMax by 3 at exactly 30, 60, 90, 120 and 150.
    /// Because the test is for equality, a step from 28 to 33 skips the 30 step. The ranking is
    /// then re-sorted and the top three slots are redrawn.
    /// </summary>
    public void addCatch(int ind, int num)
    {
        m_catchNum[ind] = m_catchNum[ind] + num;
        if (ind == 0)
        {
            ControlsBase<AndroidControl>.Instance.PlayShock(50);
            if (m_catchNum[0] == 30)
            {
                m_cameraflow.moveOffsetMax += 3;
            }
            else if (m_catchNum[0] == 60)
            {
                m_cameraflow.moveOffsetMax += 3;
            }
            else if (m_catchNum[0] == 90)
            {
                m_cameraflow.moveOffsetMax += 3;
            }
            else if (m_catchNum[0] == 120)
            {
                m_cameraflow.moveOffsetMax += 3;
            }
            else if (m_catchNum[0] == 150)
            {
                m_cameraflow.moveOffsetMax += 3;
            }
            m_player.GetComponent<PlayerView>().showNum(m_catchNum[ind]);
        }
        else
        {
            // Computer index ind uses logo and transform slot ind - 1.
            m_comPlayerLogoView[ind - 1].setNum(m_catchNum[ind]);
            m_computerplayer[ind - 1].GetComponent<PlayerView>().showNum(m_catchNum[ind]);
        }
        sortList();
        int ind1 = m_playersort[0], ind2 = m_playersort[1], ind3 = m_playersort[2];
        m_topName1.text = m_computerplayerName[ind1];
        m_topNum1.text = "x" + m_catchNum[ind1];
        // The user's colour comes from the stored role index; a computer's comes from its
        // PlayerView. Both are 1-based indices into g_colors.
        if (ind1 == 0)
        {
            m_topName1.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topNum1.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topLogo1.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
        }
        else
        {
            int colorind = m_computerplayer[ind1 - 1].GetComponent<PlayerView>().m_playerColorInd;
            m_topName1.color = AppConst.g_colors[colorind - 1];
            m_topNum1.color = AppConst.g_colors[colorind - 1];
            m_topLogo1.color = AppConst.g_colors[colorind - 1];
        }

        m_topName2.text = m_computerplayerName[ind2];
        m_topNum2.text = "x" + m_catchNum[ind2];
        if (ind2 == 0)
        {
            m_topName2.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topNum2.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topLogo2.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
        }
        else
        {
            int colorind = m_computerplayer[ind2 - 1].GetComponent<PlayerView>().m_playerColorInd;
            m_topName2.color = AppConst.g_colors[colorind - 1];
            m_topNum2.color = AppConst.g_colors[colorind - 1];
            m_topLogo2.color = AppConst.g_colors[colorind - 1];
        }

        m_topName3.text = m_computerplayerName[ind3];
        m_topNum3.text = "x" + m_catchNum[ind3];
        if (ind3 == 0)
        {
            m_topName3.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topNum3.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
            m_topLogo3.color = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd - 1];
        }
        else
        {
            int colorind = m_computerplayer[ind3 - 1].GetComponent<PlayerView>().m_playerColorInd;
            m_topName3.color = AppConst.g_colors[colorind - 1];
            m_topNum3.color = AppConst.g_colors[colorind - 1];
            m_topLogo3.color = AppConst.g_colors[colorind - 1];
        }
    }
}
