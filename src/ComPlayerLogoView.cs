/*
 * Drives a UI marker that tints its background and arrow with a player colour, shows a number, and
 * turns to face a direction on the x-z plane.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComPlayerLogoView : MonoBehaviour
{
	public Image m_bg;
	public Image m_jt;
	public Transform m_rota;
	public Text m_num;
	public string m_name;
	// Use this for initialization
	void Start ()
	{
		setNum (1);
	}

	/// <summary>
	/// ind is 1-based: ind 1 uses g_colors[0], and 0 or a value past the array length throws.
	/// </summary>
	public void setColor(int ind){
		m_bg.color=AppConst.g_colors [ind - 1];
		m_jt.color=AppConst.g_colors [ind - 1];
	}

	/// <summary>
	/// Directions along an axis rotate this transform about y, while every other direction rotates
	/// m_rota about z instead. Example: jd=(1,0,1) gives Atan(1)=45 degrees, falls into the final
	/// branch and sets m_rota to -45.
	/// </summary>
	public void setJd(Vector3 jd){
		if(jd.x==0 && jd.z==0){
			return;
		}
		if(jd.x==0 && jd.z>0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			return;
		}
		if(jd.x==0 && jd.z<0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
			return;
		}
		if(jd.z==0 && jd.x>0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));
			return;
		}
		if(jd.z==0 && jd.x<0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,-90,0));
			return;
		}
		float tempJD=Mathf.Atan(jd.x/jd.z)*180/Mathf.PI;
		if(tempJD<0){
			tempJD=-tempJD;
		}
		if(jd.x<0 && jd.z>=0){
			tempJD=tempJD;
		}else if(jd.x<0 && jd.z<0){
			tempJD=180-tempJD;
		}else if (jd.x>=0 && jd.z<0){
			tempJD=-180+tempJD;
		}else {
			tempJD=-tempJD;
		}
		m_rota.localRotation = Quaternion.Euler(new Vector3(0,0,tempJD));
	}

	public void setNum(int num){
		m_num.text=num+string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
