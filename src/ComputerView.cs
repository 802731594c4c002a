/*
 * Moves a robot either as a follower of m_flowObj or along A* paths fetched from CityView. Start
 * clears the path, plays the walk animation, marks the robot as running and starts changeV every
 * 0.3 seconds after a one-second delay. On each tick, changeV steers toward the followed object if
 * one is set. Otherwise it takes the next velocity from delMovePath, which consumes path nodes and
 * asks CityView for a new path when the current one is empty. setJd turns the body to face the
 * direction of movement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class ComputerView : MonoBehaviour
{

	public Transform m_flowObj;
	public Transform m_viewObj;
	public Animation  m_Animation;


	//路径记录

	public List<AStarNode> m_movePath;


	public bool m_isStartRun;

	public Rigidbody m_body;

 

	public Transform m_jiance;


	 
	public Transform m_effect;//运动后发出的光


	// Use this for initialization
	void Start ()
	{
		m_movePath=new List<AStarNode>();
		addComputer();
		InvokeRepeating("changeV",1,0.3f);
		doWalk();
		m_isStartRun=true;

		changeColor(0);
	}

	public void showEffect(){//加上一个判断机器人身上是否已经有了8个检测器
		m_effect.gameObject.SetActive(true);
		Invoke("showEffectEnd",2);
		// Increments the followed PlayerView's m_jianceNum and shows m_jiance while the count is
		// at most 8 before incrementing; above that, m_jiance is hidden instead.
		if(m_flowObj.GetComponent<PlayerView>().m_jianceNum<=8){
             m_flowObj.GetComponent<PlayerView>().m_jianceNum++;
			 m_jiance.gameObject.SetActive(true);
		}else{
			m_jiance.gameObject.SetActive(false);
		}

	}

	private void showEffectEnd(){
		m_effect.gameObject.SetActive(false);
	}


	public void changeColor(int ind)
	{
		// Indices 1 to 9 load a texture named with a leading zero, e.g. 3 loads 03; 0 and every
		// other value load 10.
		if(ind>0 && ind<10){
			m_viewObj.GetComponent<SkinnedMeshRenderer>().material.mainTexture=ResourcesLoad.Load<Texture>("Objs/role/Texture/0"+ind);
		}else{
			m_viewObj.GetComponent<SkinnedMeshRenderer>().material.mainTexture=ResourcesLoad.Load<Texture>("Objs/role/Texture/10");
		}

		// Tag and layer both follow ind, so index 2 gives tag leida2 and layer 16.
		m_jiance.tag="leida"+ind;

		m_jiance.gameObject.layer=14+ind;

	}

	

	private void changeFx(){//改变移动方向
		m_movePath.Clear();
	
	}



	public void doReady(){
		m_Animation.CrossFade("idle");
	}

	public void doWalk(){
		m_Animation.CrossFade("walk");
	}

	public void doRun(){
		m_Animation.CrossFade("run");
	}


	void isView(){
	  
	}

 






public	void setVelocity(Vector3 sv){



		// Drops vertical speed so the rigidbody moves only on the ground plane.
		m_body.velocity= new Vector3(sv.x,0,sv.z);//设置移动方向
		setJd(sv);
	}



	/// <summary>
	/// Computes yaw in degrees from the absolute Atan of x/z and then picks the quadrant. Example:
	/// (1,0,1) keeps 45, (-1,0,1) gives -45, (-1,0,-1) gives -135 and (1,0,-1) gives 135. The
	/// axis-aligned cases return early, so z is never 0 in the division.
	/// </summary>
	private void setJd(Vector3 sv){
		if(sv.x==0 && sv.z==0){
			return;
		}
		if(sv.x==0 && sv.z>0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			return;
		}
		if(sv.x==0 && sv.z<0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
			return;
		}
		if(sv.z==0 && sv.x>0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));
			return;
		}
		if(sv.z==0 && sv.x<0){
			transform.localRotation = Quaternion.Euler(new Vector3(0,-90,0));
			return;
		}
		float tempJD=Mathf.Atan(sv.x/sv.z)*180/Mathf.PI;
		if(tempJD<0){
			tempJD=-tempJD;
		}
		if(sv.x<0 && sv.z>=0){
			tempJD=-tempJD;
		}else if(sv.x<0 && sv.z<0){
			tempJD=-180+tempJD;
		}else if (sv.x>=0 && sv.z<0){
			tempJD=180-tempJD;
		}
		transform.localRotation = Quaternion.Euler(new Vector3(0,tempJD,0));
	}



	private void  getMovePath() {
		m_movePath=MainMenu.m_MainMenu.m_gameView.m_CityView.getPathByPos(transform.position);
	
	}

	IEnumerator acallBack() {
		yield return null;
		m_movePath=MainMenu.m_MainMenu.m_gameView.m_CityView.getPathByPos(transform.position);
	}
	

	/// <summary>
	/// Returns the next velocity toward the first path node. With an empty path it requests a new
	/// one and keeps the current velocity for this tick.
	/// </summary>
	private Vector3 delMovePath(){
		Vector3 sv=m_body.velocity;
		AStarNode tempNode=null;
		if(m_movePath.Count>0){
			 tempNode=m_movePath[0];
		}else{
			getMovePath();
			return sv;
		}
		 
		if(tempNode!=null){
			// The node is also dropped when the robot lies inside a 1 by 1 square centred 1 unit
			// along +x and 1 unit along -z from the node.
			if(transform.position.x<=tempNode.pos.x+1f+0.5f){
				if(transform.position.x>=tempNode.pos.x+1f-0.5f){
					if(transform.position.z<=tempNode.pos.z-1f+0.5f){
						if(transform.position.z>=tempNode.pos.z-1f-0.5f){
							m_movePath.Remove(tempNode);
						}
					}
				}
			}
		}
		
		if(tempNode!=null){
			Vector3 tempPos= transform.position;
			Vector3 tempJd=tempPos-tempNode.pos;
			// Within a squared distance of 0.5 the node counts as reached, and the velocity is
			// left unchanged.
			if(tempJd.x*tempJd.x+tempJd.z*tempJd.z<=0.5f){
				m_movePath.Remove(tempNode);
				return sv;
			}
			// Splits a total speed of 2 between the axes by their squared share; an offset of
			// (3,0,4) gives 0.72 and 1.28. tempJd points from the node to the robot, so the result
			// is negated at the end to head toward the node.
			float tempX1=(tempJd.x*tempJd.x)/(tempJd.x*tempJd.x+tempJd.z*tempJd.z)*2f;
			float tempZ1=(tempJd.z*tempJd.z)/(tempJd.x*tempJd.x+tempJd.z*tempJd.z)*2f;
			int tempIX=1;
			int tempIZ=1;
			if(tempJd.x<0){
				tempIX=-1;
			}
			if(tempJd.z<0){
				tempIZ=-1;
			}
			sv=new Vector3(tempX1*tempIX,0,tempZ1*tempIZ);
		}
		
		return -sv;
	}

	void FixedUpdate ()
	{
		
	}


    void changeV(){//根据实际上指挥官的移动方向来移动机器人，只是 具体位置有偏差
	if(m_flowObj!=null){
		Vector3 sv=	m_flowObj.transform.position;
		Vector3 position = sv - transform.position;
		setJd(position);
		// Uses squared distance: within 2 the robot stops, at 1200 or more it jumps onto the
		// followed object, and in between it moves with component magnitudes summing to 6, e.g. an
		// offset of (3,0,4) gives 2.16 and 3.84.
		if(position.x*position.x+position.z*position.z<=2){
			gameObject.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		}else if(position.x*position.x+position.z*position.z>=1200){
			transform.position=m_flowObj.transform.position;
		}else{
			float tempX1=(position.x*position.x)/(position.x*position.x+position.z*position.z)*6f;
			float tempZ1=(position.z*position.z)/(position.x*position.x+position.z*position.z)*6f;
			int tempIX=1;
			int tempIZ=1;
			if(position.x<0){
				tempIX=-1;
			}
			if(position.z<0){
				tempIZ=-1;
			}
			gameObject.GetComponent<Rigidbody>().velocity=new Vector3(tempX1*tempIX,0,tempZ1*tempIZ);
		}
	}else {
		// Path following starts only after Start has set m_isStartRun.
		if(!m_isStartRun || m_flowObj!=null){
			return ;
		}
				Vector3 sv=delMovePath();
				setVelocity(sv);
			}
	}







	// Update is called once per frame
	void Update ()
	{
		
	}
	public void addComputer(){

	}


	
}
