/*
 * Loads config tables: Init fills a map from table key to file name, getJsonFile looks a key up,
 * and LoadJson<T> reads a TextAsset under FileData/ and parses it as a JSON array of T.
 */
using System.Collections.Generic;
using LitJson;
using Util;

public class ConfigDataManager : Singleton<ConfigDataManager>
{
    private Dictionary<string, string> JsonFileName;

    public ConfigDataManager()
    {

    }

    public void Init()
    {
        JsonFileName = new Dictionary<string, string>();
        JsonFileName.Add("Craft", "Craft");
        JsonFileName.Add("Materials", "Materials");
        JsonFileName.Add("AdventurersTalks", "AdventurersTalks");
        JsonFileName.Add("QuestArea", "QuestArea");

    }

    /// <summary>
    /// A missing key, or a call before Init, throws inside the try and returns null.
    /// </summary>
    public string getJsonFile(string key)
    {
        try
        {
            return JsonFileName[key];
        }
        catch
        {
            return null;
        }
    }

    public void LoadData()
    {
    }

    public List<T> LoadJson<T>(string fileName)
    {
        var item = ResourcesLoad.Load("FileData/" + fileName, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
        string Context = item.text;
        // An empty file gives null rather than an empty list.
        if (Context.Length > 0)
        {
            return JsonMapper.ToObject<List<T>>(Context);
        }

        return null;
    }
}
