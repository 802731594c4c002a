using UnityEngine;

public class WinView : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Empty, so calling it has no effect.
	/// </summary>
	public void	show(){
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
