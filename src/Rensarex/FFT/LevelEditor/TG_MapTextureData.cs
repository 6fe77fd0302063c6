using System;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// A map theme: the texture atlas the ground is painted from. Themes share one atlas layout, so a
    /// painted map keeps its UVs when its theme changes.
    /// </summary>
    [Serializable]
    public class TG_MapTextureData
    {
        [SerializeField] private string m_TextureID;
        [SerializeField] private Texture2D m_Texture;

        public string TextureID { get => m_TextureID; set => m_TextureID = value; }
        public Texture2D Texture { get => m_Texture; set => m_Texture = value; }
    }
}
