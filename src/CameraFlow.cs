using UnityEngine;

public class CameraFlow : MonoBehaviour {

    private Transform target;
    private Vector3 offset;
    private Vector3 localoffset;
    private Vector3 m_initPos;
    private Vector3 m_PlayerPos;

    private float moveOffset;

    public float moveOffsetMax;
    public bool m_isRun = true;

    void Start () {
	
	}
    
    public void InitFlowObj(Transform obj)
    {
        transform.localPosition = new Vector3(0, 0, -2);
        target = obj;
        setOffset();
    }
    private void setOffset()
    {
        // The offset is taken after the camera is placed at z = -2, so following keeps that gap.
        offset = target.position - transform.position;
        // This turns the pull-back off, but moveOffset keeps its old value.
        moveOffsetMax = 0;
    }
    public void ClearFlowObj()
    {
        target = null;
    }
    // Update is called once per frame
    void Update () {
        if (target != null)
        {
            transform.position = target.position - offset;
        }
        if(moveOffsetMax > 0)
        {
            if(moveOffset < moveOffsetMax)
            {
                moveOffset += 0.03f;
                // When a target is followed, the follow above resets the position first, so this is
                // a backward shift of moveOffset. Without a target the shifts add up: 0.03, 0.06,
                // 0.09 gives 0.18 after three frames.
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - moveOffset);
            }
            else
            {
                // Once capped, the camera is still pushed back by moveOffsetMax every frame.
                moveOffset = moveOffsetMax;
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - moveOffset);
            }
        }

    }
}
