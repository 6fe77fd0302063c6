/*
 * Each physics tick, copies the loaded map's name from the map loader into a UI text, doing
 * nothing while no map is loaded.
 */
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.UI;

public class TG_BattleMapPrinter : MonoBehaviour
{
    [SerializeField]
    private TG_MapLoader m_MapLoader;

    [SerializeField]
    private Text m_MapNameText;

    void FixedUpdate()
    {
        if (m_MapLoader.LoadedMapData != null)
        {
            m_MapNameText.text = m_MapLoader.LoadedMapData.MapName;
        }
    }
}
