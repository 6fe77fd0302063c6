/*
 * Saves and loads TG_MapData as indented JSON files in a Map folder under the persistent data
 * path, and lists the .map files found there.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    public static class TG_MapSaveLoad
    {
        private const string m_EditorSaveLocation = "Assets/GridLevelEditor/SavedMapData/";
        private const string m_MapDirectory = "/Map/";
        private const string m_MapFileType = ".map";

        public static void SaveMap(TG_MapData mapData, string mapName)
        {
            // The caller's object is renamed before it is serialised, so the name is stored in the
            // file.
            mapData.MapName = mapName;

            string directory = string.Empty;
            directory = Application.persistentDataPath + m_MapDirectory;
            if(!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string data = JsonUtility.ToJson(mapData, true);
            // Map name "Castle" is written to persistentDataPath/Map/Castle.map, replacing any
            // existing file.
            File.WriteAllText(directory + mapName + m_MapFileType, data);
        }

        public static TG_MapData LoadMap(string mapName)
        {
            string directory = string.Empty;
            directory = Application.persistentDataPath + m_MapDirectory;
            // The name is used as given, with no extension added, so it must be a full file name
            // such as those GetAllSavedMapNames returns.
            if (File.Exists(directory+mapName))
            {
                string data = File.ReadAllText(directory + mapName);
                return JsonUtility.FromJson<TG_MapData>(data);
            }

            Debug.LogWarning("MAP NOT FOUND!");
            return null;

        }

        /// <summary>
        /// Returns full file names with extension; only .map files are listed, whatever dots their
        /// names hold.
        /// </summary>
        public static string[] GetAllSavedMapNames()
        {
            string directory = string.Empty;
            directory = Application.persistentDataPath + m_MapDirectory;
            List<string> temp = new List<string>();
            DirectoryInfo dir = new DirectoryInfo(directory);
            // Create makes the folder when it is missing, so GetFiles has a directory to read.
            dir.Create();
            FileInfo[] files = dir.GetFiles(); 
            foreach(FileInfo info in files)
            {
                string name = info.Name;
                if(info.Extension == m_MapFileType)
                {
                    temp.Add(name);
                }
            }
            return temp.ToArray();
        }


    }
    
}
