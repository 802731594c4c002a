using UnityEngine;

public class InputCallBack : MonoBehaviour {

    // Use this for initialization
    void Start () {

        // Needs an InputField on this same object.
        transform.GetComponent<UnityEngine.UI.InputField>().onValueChanged.AddListener(this.Changed_Value);
        transform.GetComponent<UnityEngine.UI.InputField>().onEndEdit.AddListener(this.End_Value);
    }

    public void Changed_Value(string inp)
    {
        IllegalWordDetection.Filter(inp, "*");
    }

    public void End_Value(string inp)
    {
        // Banned words are masked before the name is stored.
        inp = IllegalWordDetection.Filter(inp, "*");
        Util.Singleton<GameManager>.Instance.m_UserInfo.UserName = inp;
    }
}
