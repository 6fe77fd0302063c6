/*
 * Asset created from the LevelEditor asset menu that pairs an ID string with an entity prefab;
 * both fields can be read and written through properties.
 */
using UnityEngine;


namespace Rensarex.FFT.LevelEditor
{
	[CreateAssetMenu(fileName = "TG_SO_AdditionalEntity", menuName = "LevelEditor/TG_SO_AdditionalEntity", order = 1)]
	public class TG_SO_AdditionalEntity : ScriptableObject
	{
		[SerializeField]
		private string m_AddEntityID;
		[SerializeField] 
		private GameObject m_EntityPrefab;
	
		public string AddEntityID { get => m_AddEntityID; set => m_AddEntityID = value; }
		public GameObject EntityPrefab { get => m_EntityPrefab; set => m_EntityPrefab = value; }
	}
}
