using UnityEngine;

public class LoadingView : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// The screen stays for 3 s, then the view is rebuilt.
	/// </summary>
	public void show(){
		this.gameObject.SetActive(true);
		Invoke ("showEnd",3);
	}

	public void showEnd(){
		this.gameObject.SetActive(false);
		MainMenu.m_MainMenu.initView();
	}

	void OnDisable() {
	}

	/// <summary>
	/// Every activation clears the running game, before initView runs in showEnd.
	/// </summary>
	void OnEnable() {
		MainMenu.m_MainMenu.m_gameView.clearGame();
	}


	// Update is called once per frame
	void Update ()
	{
	
	}
}
