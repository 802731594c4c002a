using UnityEngine;

public class WinView : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Shows the result for 3 s, then the loading screen.
	/// </summary>
	public void	show(){
		this.gameObject.SetActive(true);
		Invoke ("showEnd",3);
	}

	public void showEnd(){
		this.gameObject.SetActive(false);
		MainMenu.m_MainMenu.m_loadView.show();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
