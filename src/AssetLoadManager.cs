using System;
using System.IO;
using UnityEngine;
using Util;

namespace Engine
{
    /// <summary>
    /// Reads asset lists, one asset name a line, from the streaming assets folder.
    /// </summary>
    public class AssetLoadManager : Singleton<AssetLoadManager>
    {
        private string m_assetPath;
        private string[] m_assetNames;

        public void InitAssetBundlePath()
        {
            m_assetPath = Application.streamingAssetsPath;
        }

        /// <summary>
        /// Calls back once the file is read; a missing file is logged and nothing is called.
        /// </summary>
        public void LoadAssetData(Action callBack, string fileName)
        {
            string path = Path.Combine(m_assetPath, fileName);
            if (!File.Exists(path))
            {
                Debug.LogError("AssetLoadManager: missing " + path);
                return;
            }
            m_assetNames = File.ReadAllLines(path);
            callBack();
        }
    }
}
