/*
 * Controls one character: its texture and number colours, its running animation and its facing.
 * Computers steer themselves each physics step along a path from the city view, aiming at the
 * first node and dropping nodes as they reach them. The user is skipped here and moved through
 * setVelocity by MainGame. Both use the same rule that turns a velocity into a yaw angle.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerView : MonoBehaviour
{
    public Transform m_viewObj;
    public Transform m_showTxt;
    /// <summary>
    /// 0 for the user and 1 to 8 for computers; startRun uses it to derive the tag and physics
    /// layer.
    /// </summary>
    public int m_playerInd;
    List<ComputerView> m_comLists;
    public Animation m_Animation;
    public List<AStarNode> m_movePath;
    public bool m_isStartRun;
    public Transform m_leida;
    public TextMesh m_numtext;
    public SpriteRenderer m_numBg1;
    public SpriteRenderer m_numBg2;
    public int m_jianceNum;
    public int m_playerColorInd = 3;
    void Start()
    {
        m_comLists = new List<ComputerView>();
        m_movePath = new List<AStarNode>();
        doReady();
        changeColor(m_playerColorInd);
        m_jianceNum = 0;
    }

    /// <summary>
    /// Colours 1 to 9 load texture "0" plus the number, and any other value loads texture "10". The
    /// number backgrounds index g_colors with ind - 1, so ind must be at least 1.
    /// </summary>
    public void changeColor(int ind)
    {
        m_playerColorInd = ind;
        if (ind > 0 && ind < 10)
        {
            m_viewObj.GetComponent<SkinnedMeshRenderer>().material.mainTexture = ResourcesLoad.Load<Texture>("Objs/role/Texture/0" + ind);
        }
        else
        {
            m_viewObj.GetComponent<SkinnedMeshRenderer>().material.mainTexture = ResourcesLoad.Load<Texture>("Objs/role/Texture/10");
        }
        m_numBg1.color = AppConst.g_colors[ind - 1];
        m_numBg2.color = AppConst.g_colors[ind - 1];
    }

    public void showNum(int num)
    {
        m_numtext.text = num + "";
    }

    /// <summary>
    /// Gives this character's radar object its own tag, "leida" plus the index, and its own layer,
    /// 14 plus the index, so the user is on layer 14 and the computers are on layers 15 to 22.
    /// </summary>
    public void startRun()
    {
        m_isStartRun = true;
        m_leida.tag = "leida" + m_playerInd;
        m_leida.gameObject.layer = 14 + m_playerInd;
        doRun();
    }

    public void doKill()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        gameObject.SetActive(false);
        m_isStartRun = false;
    }

    public void doStop()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        m_isStartRun = false;
    }

    /// <summary>
    /// Adds each computer only once.
    /// </summary>
    public void addCom(ComputerView computer)
    {
        if (!m_comLists.Contains(computer))
        {
            m_comLists.Add(computer);
        }
    }

    public void doReady()
    {
        m_Animation.CrossFade("idle");
    }


    public void doWalk()
    {
        m_Animation.CrossFade("walk");
    }

    public void doRun()
    {
        m_Animation.CrossFade("run");
    }

    /// <summary>
    /// Sets the vertical velocity to zero, then turns the character to face the new direction.
    /// </summary>
    public void setVelocity(Vector3 sv)
    {
        GetComponent<Rigidbody>().velocity = new Vector3(sv.x, 0, sv.z);
        setJd(sv);
    }

    /// <summary>
    /// Leaves the heading unchanged for a zero vector. Axis-aligned vectors are handled first,
    /// which also avoids dividing by zero z. Otherwise the yaw is atan(|x/z|) in degrees, adjusted
    /// by quadrant: for example, (-1, 0, -1) gives 45, then -180 + 45 = -135. The number text is
    /// reset to world rotation zero each time, so it stays unrotated.
    /// </summary>
    void setJd(Vector3 sv)
    {
        if (sv.x == 0 && sv.z == 0)
        {
            return;
        }

        if (sv.x == 0 && sv.z > 0)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            m_showTxt.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            return;
        }
        else if (sv.x == 0 && sv.z < 0)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            m_showTxt.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            return;
        }
        else if (sv.z == 0 && sv.x > 0)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            m_showTxt.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            return;
        }
        else if (sv.z == 0 && sv.x < 0)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
            m_showTxt.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            return;
        }

        float jd = Mathf.Atan(sv.x / sv.z) * 180 / Mathf.PI;
        if (jd < 0)
        {
            jd = -jd;
        }
        if (sv.x < 0 && sv.z >= 0)
        {
            jd = -jd;
        }
        else if (sv.x < 0 && sv.z < 0)
        {
            jd = -180 + jd;
        }
        else if (sv.x >= 0 && sv.z < 0)
        {
            jd = 180 - jd;
        }

        transform.localRotation = Quaternion.Euler(new Vector3(0, jd, 0));
        m_showTxt.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    void getMovePath()
    {
        m_movePath = MainMenu.m_MainMenu.m_gameView.m_CityView.getPathByPos(transform.position);
    }

    /// <summary>
    /// Returns the velocity toward the first path node and requests a new path when the list is
    /// empty. A node is dropped when the character is inside a 1-unit box centred at node x + 1, z
    /// - 1. A node is also dropped when the squared horizontal distance is 0.5 or less, and that
    /// step returns zero velocity.
    /// </summary>
    Vector3 delMovePath()
    {
        Vector3 markv3 = Vector3.zero;
        AStarNode in_map = null;
        if (m_movePath.Count > 0)
        {
            in_map = m_movePath[0];
        }
        else
        {
            getMovePath();
            in_map = m_movePath[0];
        }
        if (in_map != null)
        {
            if (transform.position.x <= in_map.pos.x + 1 + 0.5f && transform.position.x >= in_map.pos.x + 1 - 0.5f && transform.position.z <= in_map.pos.z - 1 + 0.5f && transform.position.z >= in_map.pos.z - 1 - 0.5f)
            {
                m_movePath.Remove(in_map);
            }
        }


        if (in_map != null)
        {
            Vector3 curpos = transform.position;
            Vector3 cha = curpos - in_map.pos;
            float add1 = cha.x * cha.x + cha.z * cha.z;

            if (add1 <= 0.5f)
            {
                m_movePath.Remove(in_map);
                return markv3;
            }
            // Uses the same squared-share scaling as touch steering. Since cha points from the
            // node to the character, the negated result points toward the node.
            float x = (cha.x * cha.x / add1) * 6;
            float z = (cha.z * cha.z / add1) * 6;

            int x2 = 1, z2 = 1;
            if (cha.x < 0)
            {
                x2 = -1;
            }
            if (cha.z < 0)
            {
                z2 = -1;
            }
            markv3 = new Vector3(x * x2, 0, z * z2);
        }
        return -markv3;
    }
    /// <summary>
    /// Only running computers are moved here; index 0, the user, is steered by MainGame input.
    /// </summary>
    void FixedUpdate()
    {
        if (!m_isStartRun || m_playerInd == 0)
        {
            return;
        }
        Vector3 stv = delMovePath();
        setVelocity(stv);
    }

    void Update()
    {
    }
}
