/*
 * Swaps materials on buildings and walls while they overlap this object's trigger. On entry it
 * loads a shared material from resources and assigns it to the mesh renderer. On exit it puts back
 * the material stored in the object's BuildingView. Objects with other tags, or without a
 * BuildingView, are left alone.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class CameraView : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	 

	} 
	void OnTriggerEnter (Collider collider){
		if(collider.transform.tag.Equals("Building") || collider.transform.tag.Equals("Wall")){
			BuildingView temp=collider.transform.GetComponent<BuildingView>();
			if(temp!=null){
				MeshRenderer tempRender=collider.transform.GetComponent<MeshRenderer>();						                                             
				tempRender.material=ResourcesLoad.Load<Material>("Sharder/toushi");							
			}
		}
	}
	
	void  OnTriggerExit(Collider collider) {
		if(collider.transform.tag.Equals("Building") || collider.transform.tag.Equals("Wall")){
			BuildingView temp=collider.transform.GetComponent<BuildingView>();
			if(temp!=null){
				temp.GetComponent<MeshRenderer>().material=temp.m_initMaterial;
			}
		}
	}

	

	


}
