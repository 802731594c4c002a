/*
 * Prepares the city scene for pathfinding. Start first equips the child buildings and walls with
 * colliders and collects the buildings, then builds an A* grid over this object's BoxCollider. The
 * order matters: InitMapData tests grid cells against the trigger boxes that addBuildObj adds.
 * Free cells are kept in m_EmpPos, and the finished map goes to a new AStarController.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
//主场景mao
public class ReDataCityView : MonoBehaviour
{
	/// <summary>
	/// Filled only with "Building" children. Walls get colliders but are not listed, so they do not
	/// block grid cells.
	/// </summary>
	public List<Transform>	m_builds = new List<Transform>();

	/// <summary>
	/// Receives every non-obstacle node created by InitMapData.
	/// </summary>
	public List<AStarNode>	m_EmpPos = new List<AStarNode>();

	public Transform[,]	m_list;

	public AStarNode	m_star;

	public AStarController		mAStarController;

    private void Start()
    {     
		addBuildObj();
		InitMapData();
    }

	private void addBuildObj(){
		// Includes this object's own transform as well as its descendants.
		Transform[] ts = GetComponentsInChildren<Transform>();
		foreach(Transform t in ts){
			if(t.gameObject.tag.Equals("Building")){
				// Only children with a MeshRenderer are processed. The trigger BoxCollider added
				// here is what InitMapData intersects.
				if(t.GetComponent<MeshRenderer>() != null){
					t.gameObject.AddComponent<MeshCollider>();
					t.gameObject.AddComponent<BuildingView>();
					t.gameObject.AddComponent<BoxCollider>();
					t.gameObject.GetComponent<BoxCollider>().isTrigger = true;
					t.gameObject.layer = 8;
					m_builds.Add(t);
				}
			}else if(t.gameObject.tag.Equals("Wall")){
				if(t.GetComponent<MeshRenderer>() != null){
					t.gameObject.AddComponent<MeshCollider>();
					t.gameObject.AddComponent<BoxCollider>();
					t.gameObject.GetComponent<BoxCollider>().isTrigger = true;
					t.gameObject.layer = 8;
				}
			}

		}
	}

	/// <summary>
	/// Builds the pathfinding grid from this object's BoxCollider bounds, so that collider must
	/// exist. For example, a 100 x 60 area with unit size 2 gives width 50 and height 30.
	/// </summary>
	public void InitMapData(){
		BoxCollider b = transform.GetComponent<BoxCollider>();
		float minX = b.bounds.min.x;
		float minZ = b.bounds.min.z;

		float sizeX = b.bounds.size.x;
		float sizeZ = b.bounds.size.z;

		Vector3 unitSize = AppConst.mapUnitSize;
		// The cast truncates. For example, a size of 101 with unit 2 gives 50 cells, and the
		// leftover strip is not covered.
		int width = (int)(sizeX/unitSize.x);
		int height = (int)(sizeZ/unitSize.z);

		AStarMAP map = new AStarMAP(width,height,new Vector3(minX,0,minZ),new Vector3(sizeX,0,sizeZ),unitSize);

		m_list = new Transform[height,width];

		// Cells on the border (i==0, j==0, j==width-1, i==height-1) are always obstacles, and each
		// cell gets a flog1 marker if blocked or flog0 if free.
		for(int i=0 ; i<height ; i++){
			for(int j=0 ; j<width ; j++){
				// v3 is the cell centre for the Bounds. Cell (0,0) is therefore centred on the
				// minimum corner and extends half a unit beyond it.
				Vector3 v3 = new Vector3(minX + unitSize.x*j,0,minZ + unitSize.z*i);
				Bounds bs = new Bounds(v3,unitSize);
				bool isObstacle = false;

				for(int k=0 ; k<m_builds.Count ; k++){
					if(m_builds[k].GetComponent<BoxCollider>().bounds.Intersects(bs)){
						isObstacle = true;
					}else{

					}
				}
				if(isObstacle || i == 0 || j==0 || j==width-1 || i==height-1){
					GameObject	go = Instantiate(ResourcesLoad.Load("Prefab/flog1")) as GameObject;
					go.transform.SetParent(transform);
					go.transform.localScale = Vector3.one * 2;
					go.transform.position	= v3;
					// Nodes take column j before row i, matching setNode(node, j, i).
					AStarNode node = new AStarNode(true,v3,j,i);
					map.setNode(node,j,i);
				}else{
					GameObject	go = Instantiate(ResourcesLoad.Load("Prefab/flog0")) as GameObject;
					go.transform.SetParent(transform);
					go.transform.localScale = Vector3.one * 2;
					go.transform.position	= v3;
					AStarNode node = new AStarNode(false,v3,j,i);
					map.setNode(node,j,i);
					m_EmpPos.Add(node);
				}
			}
		}

		mAStarController = new AStarController(map);
	}

    private void Update()
    {
	}
}
