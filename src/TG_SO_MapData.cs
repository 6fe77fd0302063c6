using System.IO;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

/// <summary>
/// A battle's map: names a map file saved by the level editor (.map, JSON) that ships under
/// StreamingAssets/Maps, so the editor's saves can be dropped in as they are.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_MapData", menuName = "Data/Map Data")]
public class TG_SO_MapData : ScriptableObject
{
    private const string m_MapDirectory = "Maps";

    [SerializeField, Tooltip("file name under StreamingAssets/Maps, with its extension")]
    private string m_MapFileName;

    /// <summary>
    /// Reads a fresh copy every call, so a battle never changes the shipped map. Null when the file
    /// is missing.
    /// </summary>
    public TG_MapData LoadMapData()
    {
        string path = Path.Combine(Application.streamingAssetsPath, m_MapDirectory, m_MapFileName);
        if (!File.Exists(path))
        {
            Debug.LogError("MAP FILE NOT FOUND! (" + path + ")");
            return null;
        }

        return JsonUtility.FromJson<TG_MapData>(File.ReadAllText(path));
    }
}
