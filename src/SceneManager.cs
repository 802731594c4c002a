/*
 * Wraps Unity's scene loader under the same class name, so the Unity type must be written out in
 * full inside it; SceneTag starts at 0.
 */
using Util;
using UnityEngine.SceneManagement;

public class SceneManager : Singleton<SceneManager>
{
    private int m_SceneTag;

    public int SceneTag
    {
        get
        {
            return m_SceneTag;
        }
    }

    protected override void Init()
    {
        m_SceneTag = 0;
    }

    public UnityEngine.AsyncOperation LoadSceneAsync(string sceneName)
    {
        return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
    }
}
