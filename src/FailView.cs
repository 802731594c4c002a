/*
 * Shows the failure screen in two stages: a tip first, then after 3 seconds the main panel with
 * the rank and the killer's name. After 6 seconds it hides itself and opens the loading view.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using DG.Tweening;
public class FailView : MonoBehaviour
{
	public Transform m_tips; 
    public Transform m_mainBg;
    public Text m_showInd;
    public Text m_KillName;
	private int m_ind=0;
	// Use this for initialization
	void Start ()
	{
		m_mainBg.gameObject.SetActive(false);
		m_tips.gameObject.SetActive(true);
	}


    public void show(int ind,string killName){
        

        // The rank is shown with a # prefix, e.g. 5 becomes #5.
        m_showInd.text="#"+ind+string.Empty;
        m_KillName.text=killName;
        this.gameObject.SetActive(true);
        m_mainBg.gameObject.SetActive(false);
        m_tips.gameObject.SetActive(true);
        Invoke("showTipEnd",3);
        Invoke("showEnd",6);

        // m_ind alternates between 0 and 1, so the first call and every second call after it
        // request ad placement 3 with empty callbacks.
        if(m_ind==0){
            m_ind=1;
            ControlsBase<AdControl>.Instance.ShowAd("3",()=>{

            },()=>{

            });
        }else{
            m_ind=0;
        }
    }



	public void showTipEnd(){//显示提示
        m_tips.gameObject.SetActive(false);
        m_mainBg.gameObject.SetActive(true);
	}

    public void showEnd(){//结束显示
        this.gameObject.SetActive(false);
        MainMenu.m_MainMenu.m_loadView.show();
    }
	


	// Update is called once per frame
	void Update ()
	{
	}
}
