// Stand-in for UnityEngine.LayerMask (Unity core module): a bit per layer, layer names from a fixed table.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct LayerMask
    {
        public int m_Mask;

        // Unity's built-in layers, then the game's own from 8 on.
        static readonly string[] s_Names = new string[32];
        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water"; s_Names[5] = "UI"; s_Names[8] = "Ground";
        }

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { m_Mask = mask };

        public static int NameToLayer(string name) => name == null ? -1 : Array.IndexOf(s_Names, name);

        public override string ToString() => m_Mask.ToString();
    }
}
