/*
 * Starts asset loading: LoadRes sets the bundle path, then asks AssetLoadManager to load
 * AssetsTotal.txt with LoadCsvOver as the callback, which sets m_bComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using DG.Tweening;
using Engine;

public class LoadResManager : Singleton<LoadResManager>
{
    public bool m_bLoadRes;

    public bool m_bComplete;
    protected override void Init()
    {
	
    }
    public void LoadRes()
    {
        AssetLoadManager.Instance.InitAssetBundlePath();
        AssetLoadManager.Instance.LoadAssetData(LoadCsvOver, "AssetsTotal.txt");
        if (!m_bLoadRes)
        {
            m_bLoadRes = true;
        }
    }
    private void LoadCsvOver()
    {
        m_bComplete = true;
    }
}
