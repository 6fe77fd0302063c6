/*
 * Asset holding a list of map texture entries, which can be looked up by TextureID or picked at
 * random.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Rensarex.FFT.LevelEditor
{
	[CreateAssetMenu(fileName = "MapTextureDatabase", menuName = "LevelEditor/MapTextureDatabase", order = 1)]
	public class TG_SO_MapTextureDatabase : ScriptableObject
	{
		[SerializeField]
		private List<TG_MapTextureData> m_MapTextureDataList;

		public TG_SO_MapTextureDatabase(List<TG_MapTextureData> m_MapTextureDataList)
		{
			this.m_MapTextureDataList = m_MapTextureDataList;
		}

		public List<TG_MapTextureData> MapTextureDataList { get => m_MapTextureDataList; private set => m_MapTextureDataList = value; }

		/// <summary>
		/// Linear search returning the first match, so later duplicates are never returned. With
		/// giveDefault the first entry comes back when nothing matches; an empty list then throws.
		/// </summary>
		public TG_MapTextureData GetDataByID(string id, bool giveDefault = false)
		{
			for (int i = 0; i < MapTextureDataList.Count; i++)
			{
				if (MapTextureDataList[i].TextureID == id)
					return MapTextureDataList[i];
			}

			//If search is not availabe and forced to give default data
			if(giveDefault == true)
				return MapTextureDataList[0];

			return null;
		}

		public TG_MapTextureData GetRandomData()
		{
			// The integer Random.Range excludes its upper bound, so the index falls in 0 to Count
			// minus 1.
			int random = UnityEngine.Random.Range(0, MapTextureDataList.Count);
			return MapTextureDataList[random];
		}
	}

}
