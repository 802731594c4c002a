/*
 * Builds an A* walkability grid over the city map, prepares building and wall colliders, spawns
 * computer roles on free cells and hands out paths to random free cells. initData must run first.
 * It calls initBuild so building colliders exist before the grid is sampled, then fills the
 * free-cell lists, creates m_AStarController and only then spawns roles. getPathByPos later reads
 * m_EmpPos and m_AStarController, both of which initData sets up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class CityView : MonoBehaviour
{
	public  Transform m_userInitPos;
	public  Transform[] m_cupmInitPos;
	public int m_loopTimes;
	public AStarController m_AStarController;
	private Transform m_roleBg;
	/// <summary>
	/// Guards addBuildObj so colliders and BuildingView components are added at most once, even if
	/// initData runs again.
	/// </summary>
	private bool m_isInitBuild=false;

	/// <summary>
	/// Holds only Building-tagged meshes; walls are never added, so their bounds do not block grid
	/// cells.
	/// </summary>
	private List<Transform> m_builds=new List<Transform>();

	public Transform[,] m_list;

	private List<AStarNode> m_EmpPos=new List<AStarNode>();
	private List<AStarNode> m_InitPos=new List<AStarNode>();//新人cp初始化处
	private List<AStarNode> m_EntityPos=new List<AStarNode>();//存储有实体物的城堡
	// Use this for initialization
	void Start ()
	{
	
	}

	public void initData(CityModels data,Transform comBg){

		float statX=data.m_mapStarPos.x;
		float statZ=data.m_mapStarPos.z;
		float sizeX=data.m_mapSize.x;
		float sizeZ=data.m_mapSize.z;
		initBuild ();
		Vector3 mapsize=AppConst.mapUnitSize;
		// The casts truncate, so a 100-unit map with 3-unit cells gives 33 columns, and the
		// leftover strip is outside the grid.
		int mapMaxX=(int)(sizeX/mapsize.x);
		int mapMaxY=(int)(sizeZ/mapsize.z);
		AStarMAP tmap=new AStarMAP(mapMaxX,mapMaxY,new Vector3(statX,0,statZ),new Vector3(sizeX,0,sizeZ),mapsize);
		m_list = new Transform[mapMaxY, mapMaxX];
		for(int i=0;i<mapMaxY;i++){
			for(int j=0;j<mapMaxX;j++){
				
				// Column j steps along x and row i along z from the map start; each cell's bounds
				// are centred on this point with the size of one unit cell.
				Vector3 pos=new Vector3(statX+mapsize.x*j,0,statZ+mapsize.z*i);
				Bounds bound=new Bounds(pos,mapsize);
				bool isInit=false;
				for(int m=0;m<m_builds.Count;m++){
					// A cell is blocked if it overlaps the box collider of any building in
					// m_builds.
					if(m_builds[m].GetComponent<BoxCollider>().bounds.Intersects(bound)){
						isInit=true;
					}
				}

				// The outer ring of cells is always blocked, so it is never used as a spawn point
				// or a destination.
				if(i==0 || j==0 || j==mapMaxX-1 || i==mapMaxY-1){
					isInit=true;
				}
				if(isInit){
					AStarNode anode=new AStarNode(true,pos,j,i);
					tmap.setNode(anode,j,i);
				}else{
					AStarNode anode=new AStarNode(false,pos,j,i);

					tmap.setNode(anode,j,i);
					m_EmpPos.Add(anode);//第一次可移动的 点
					// Each free cell starts in both lists: m_InitPos is the spawn pool and
					// m_EmpPos the destination pool.
					m_InitPos.Add(anode);
				}

				
			}
		}

		m_AStarController=new AStarController(tmap);
		m_roleBg=comBg;
		// Spawns a fixed 130 roles. With fewer free cells, several roles can share a cell; with no
		// free cells, addRole fails on index 0.
		for(int i=0;i<130;i++){
			addRole();
		}
		
		
	
		
	}

	private void initBuild(){
		if(!m_isInitBuild){
			m_isInitBuild=true;
			addBuildObj();
		}
	}

	/// <summary>
	/// Adds a mesh collider, a BuildingView and a trigger box collider to each tagged object that
	/// has a mesh renderer, and moves it to layer 8. initData tests the box collider's bounds
	/// against grid cells.
	/// </summary>
	private void addBuildObj(){
		Transform[] tempTransforms=GetComponentsInChildren<Transform>();
		foreach(Transform one_obj in tempTransforms){
			if(one_obj.gameObject.tag.Equals("Building")){
				if(one_obj.GetComponent<MeshRenderer>()!=null){
					one_obj.gameObject.AddComponent<MeshCollider>();
					one_obj.gameObject.AddComponent<BuildingView>();
					one_obj.gameObject.AddComponent<BoxCollider>();
					one_obj.gameObject.GetComponent<BoxCollider>().isTrigger=true;
					one_obj.gameObject.layer=8;
					m_builds.Add(one_obj);
				}

				
			}else if(one_obj.gameObject.tag.Equals("Wall")){
				if(one_obj.GetComponent<MeshRenderer>()!=null){
					one_obj.gameObject.AddComponent<MeshCollider>();
					one_obj.gameObject.AddComponent<BuildingView>();
					one_obj.gameObject.AddComponent<BoxCollider>();
					one_obj.gameObject.GetComponent<BoxCollider>().isTrigger=true;
					one_obj.gameObject.layer=8;
				}
			}
			
		}
	}
	
	public void addRole(){
		int ind=Random.Range(0,m_InitPos.Count);
		AStarNode an=m_InitPos[ind];
		// The chosen node stays in m_InitPos and can be picked again. Only m_EmpPos loses it, so
		// getPathByPos will not send roles to that cell.
		m_EmpPos.Remove(m_InitPos[ind]);
		// The new role is parented under the transform passed to initData and placed at the cell's
		// x and z, with y forced to 0.
		GameObject builder=(GameObject)Instantiate(ResourcesLoad.Load("Prefab/computerobj"));
		builder.transform.SetParent(m_roleBg);
		builder.transform.position=new Vector3(an.pos.x,0,an.pos.z);
		builder.transform.localScale=Vector3.one;
	}

	IEnumerator acallBack() {
		yield return null;
		int tmpMax=m_EmpPos.Count;
		int tmpInd=Random.Range(0,tmpMax);
		AStarNode tmpAStarNode=m_EmpPos[tmpInd];
		List<AStarNode> tmpList=m_AStarController.PeopleGoToWithNode(new Vector3(0,0,0), tmpAStarNode.pos);
	}

	/// <summary>
	/// Plans a path from pos to a randomly chosen free cell and returns the nodes in a new list, so
	/// the caller can remove entries without touching the list PeopleGoToWithNode returned. An
	/// empty m_EmpPos makes the index lookup throw.
	/// </summary>
	public List<AStarNode> getPathByPos(Vector3 pos){
		List<AStarNode> tempList=null;
			int tmpMax=m_EmpPos.Count;
			int tmpInd=Random.Range(0,tmpMax);
			AStarNode tmpAStarNode=m_EmpPos[tmpInd];
			tempList=m_AStarController.PeopleGoToWithNode(pos, tmpAStarNode.pos);
		List<AStarNode> temp1=new List<AStarNode>();
		for(int i=0;i<tempList.Count;i++){
			temp1.Add(tempList[i]);
		}

		return temp1;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}


}
