/*
 * Asset describing a placeable model: its ID, prefab and grid footprint in X and Z. InitializeData
 * sets all four at once, and TG_ModelUI shows the footprint only when both sizes are positive.
 */
using UnityEngine;


namespace Rensarex.FFT.LevelEditor
{
	[CreateAssetMenu(fileName = "TG_SO_ModelData", menuName = "LevelEditor/TG_SO_ModelData", order = 1)]
	public class TG_SO_ModelData : ScriptableObject
	{
		[SerializeField]
		private string m_ID;
		[SerializeField]
		private GameObject m_Prefab;
		[SerializeField]
		private int m_SizeX;
		[SerializeField]
		private int m_SizeZ;
		public string ID { get => m_ID; set => m_ID = value; }
		public int SizeX { get => m_SizeX; set => m_SizeX = value; }
		public int SizeZ { get => m_SizeZ; set => m_SizeZ = value; }
		public GameObject Prefab { get => m_Prefab; set => m_Prefab = value; }

		public void InitializeData(string id, GameObject prefab, int sizeX, int sizeZ)
		{
			m_ID = id; m_Prefab = prefab; m_SizeX = sizeX; m_SizeZ = sizeZ;
		}


	}

}
