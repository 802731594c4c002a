/*
 * Drives the main menu screen. Start publishes this instance through a static field and through
 * GameManager, plays background music when sound is on, and calls initView. initView shows the
 * menu, hides the game and side views, fills the labels from the stored user info, and rebuilds a
 * game view behind the menu. clickGame hands control to that game view and hides the menu. The two
 * arrow handlers cycle UserRoleInd through 1 to 9, and changeColor maps it onto AppConst.g_colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Set in Start. PlayerViewJiance and WinView reach the menu and its game and loading views
	/// through this field, so it is null until Start has run.
	/// </summary>
	public	static MainMenu	m_MainMenu;
	
	public LoadingView	m_loadView;
	
	public Transform	m_sysView;

	public MainGame		m_gameView;

	public Image		m_titleTxt;
	
	public Text			m_nameTxt;

	public Text			m_bestScore;

    public InputField   m_InputField;

	// Use this for initialization
	void Start ()
	{
		m_MainMenu	= this;
		
		Util.Singleton<GameManager>.Instance.m_mainMenu = this;
		initView();

        if(Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState)
        {
            AudioManager.PlayBGM("bgm");
        }
	}

	public void clickSys(){
		m_sysView.gameObject.SetActive(true);
	}

	/// <summary>
	/// Also used to return to the menu. It resets which views are visible, takes the labels and
	/// input field from UserInfo, and rebuilds the game view before colouring it.
	/// </summary>
	public void initView(){
        transform.gameObject.SetActive(true);
        m_gameView.gameObject.SetActive(false);

        m_bestScore.text    = "最佳成绩：" + Util.Singleton<GameManager>.Instance.m_UserInfo.BestScore;
		m_nameTxt.text		= Util.Singleton<GameManager>.Instance.m_UserInfo.UserName;
        m_InputField.text = Util.Singleton<GameManager>.Instance.m_UserInfo.UserName;
        m_sysView.gameObject.SetActive(false);
		m_loadView.gameObject.SetActive(false);
		initCityView();
		changeColor();
	}
	
	//加载城市游戏视图
	private void initCityView(){
		// GameManager is initialised with 0 first. Then the game view is cleared and initialised
		// with the same 0.
		Util.Singleton<GameManager>.Instance.initGame(0);
		m_gameView.clearGame();
		m_gameView.initGame(0);
	}
	
	//隐藏加载视图，两视图绝对分离
	public void reLoadView(){
		m_loadView.gameObject.SetActive(false);
	}
	
	//游戏视图
	public void clickGame(){
		// GameManager is started before the game view is activated and started. The menu hides
		// itself last.
		Util.Singleton<GameManager>.Instance.startGame();
        m_gameView.gameObject.SetActive(true);
        m_gameView.startGame();
		this.gameObject.SetActive(false);
	}
	
	//左换色
	public void clickChangeLeft(){
		// Wraps below the range. For example, 1 minus one is 0, which becomes 9.
		Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd--;
		if(Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd < 1){
			Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd = 9;
		}
		Util.Singleton<GameManager>.Instance.OnPause();
		changeColor();
	}

	//右换色
	public void clickChangeRight(){
		// Wraps above the range. For example, 9 plus one is 10, which becomes 1.
		Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd++;
		if(Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd > 9){
			Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd = 1;
		}
		Util.Singleton<GameManager>.Instance.OnPause();
		changeColor();
	}
	
	//换色
	public void changeColor(){
		// Role indices run from 1 to 9, so the colour index is one less and g_colors needs at
		// least nine entries.
		m_nameTxt.color     = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd-1];
		m_titleTxt.color    = AppConst.g_colors[Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd-1];
        // Unity's object test is false while no player exists yet.
        if (m_gameView.m_player)
        {
            m_gameView.m_player.GetComponent<PlayerView>().changeColor(Util.Singleton<GameManager>.Instance.m_UserInfo.UserRoleInd);
        }
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))  //如果有关返回的键值，需要处理
		{
            // Escape forwards "doback" to the Android side with empty arguments and empty
            // callbacks.
            ControlsBase<AndroidControl>.Instance.CallAndroidFunc("doback", string.Empty, ()=>
            {
            }, ()=>
            {

            });
		}
		
	}
	
	/// <summary>
	/// The random name replaces the stored name, and both the label and the input field are updated
	/// to match.
	/// </summary>
	public void clickRandName(){
		Util.Singleton<GameManager>.Instance.m_UserInfo.UserName = Util.Singleton<GameManager>.Instance.getRandName();
        m_nameTxt.text      = Util.Singleton<GameManager>.Instance.m_UserInfo.UserName;
        m_InputField.text = Util.Singleton<GameManager>.Instance.m_UserInfo.UserName;
    }
}
