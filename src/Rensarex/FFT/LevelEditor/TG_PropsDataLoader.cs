/*
 * Loads every TG_SO_ModelData from the "propsdata" asset bundle in streaming assets into a static
 * array, once, and looks entries up by ID. LoadPropsData must succeed before GetPropsSOByID
 * returns anything.
 */
using System.IO;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    // container of scriptable objects
    public class TG_PropsDataLoader
    {
        private const string propsDataBundleName = "propsdata";
        private static TG_SO_ModelData[] m_PropSOList;
        private static bool m_IsPropsDataLoaded = false;
        private static AssetBundle m_LoadedPropsBundle;

        public static void LoadPropsData()
        {
            // A failed load leaves the flag false, so the next call tries again.
            if (!m_IsPropsDataLoaded)
            {
                m_LoadedPropsBundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, propsDataBundleName));

                if (m_LoadedPropsBundle == null)
                {
                    Debug.LogError("FAILED TO LOAD ASSET BUNDLE! (propsdata)");
                    m_IsPropsDataLoaded = false;
                }
                else
                {
                    Debug.Log("ASSET BUNDLE LOADED! (propsdata)");
                    m_IsPropsDataLoaded = true;
                    m_PropSOList = m_LoadedPropsBundle.LoadAllAssets<TG_SO_ModelData>();
                }
            }
        }

        public static void UnloadPropsData()
        {
            m_PropSOList = null;
            m_IsPropsDataLoaded = false;
            // Unload(true) also unloads the assets loaded from the bundle.
            m_LoadedPropsBundle.Unload(true);

        }

        // for saving and loading references, as they are unique
        public static TG_SO_ModelData GetPropsSOByID(string id)
        {
            // Linear search returning the first match; null when nothing is loaded or no ID
            // matches.
            if (m_IsPropsDataLoaded)
            {
                for (int i = 0; i < m_PropSOList.Length; i++)
                {
                    if (m_PropSOList[i].ID == id)
                    {
                        return m_PropSOList[i];
                    }
                }
            }
  
            return null;
        }


    }   
}
