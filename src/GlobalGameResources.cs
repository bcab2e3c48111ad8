/*
 * Resource tables for one game, declared with fixed-length arrays whose marshalled sizes come from
 * the MarshalAs attributes, and a shared manager that answers lookups into them. Lookups work only
 * after Initialise stores the tables; before that, each method that checks m_pResources returns
 * null. Hash lookups scan linearly from slot 0 and return the first match. Each table ends at a
 * sentinel entry: hash 0 for footprints and spawn points, type 0 for tile markers, and an
 * all-bits-set type for background props. Index lookups either return null when out of range or
 * fall back to entry 0.
 */
using Sce.PlayStation.Core;
using System.Runtime.InteropServices;

namespace TelviLin
{
	#region Class: STileMarkerInfo
	//-----------------------
	//-----------------------
	public class STileMarkerInfo
	{
		public uint nShapeHash;

		//-----------------------
		public uint eType;
		//-----------------------
	};
	#endregion

	#region Class: SAmbientSoundList
	//-----------------------
	//-----------------------
	public class SAmbientSoundList
	{
		//-----------------------
		public uint nSoundCount;
		/// <summary>
		/// Only the first nSoundCount of the 64 slots are valid.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=64)]
		public Galbenor.SSoundEffect[] apSounds;
		//-----------------------
	}
	#endregion
	
	#region Class: SLevelLightSettings
	//-----------------------
	//-----------------------
	public class SLevelLightSettings
	{
		/// <summary>
		/// Ambient and directional colours are stored as one byte per channel.
		/// </summary>
		public byte nAmbientR;
		public byte nAmbientG;
		public byte nAmbientB;

		public byte nDirectionalR;
		public byte nDirectionalG;
		public byte nDirectionalB;
		public uint nBloomPower;
		public Vector3 vDirection;
	}
	#endregion

	#region Class: SLevelLightSettingsList
	//-----------------------
	//-----------------------
	public class SLevelLightSettingsList
	{
		//-----------------------
		public uint nSettingCount;
		/// <summary>
		/// Holds up to 8 settings; nSettingCount says how many are valid.
		/// </summary>
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=8)]
		public SLevelLightSettings[] aSettings;
		//-----------------------
    }
    #endregion
}

namespace TelviLin
{
	#region Class: SGlobalGameResources
	//-----------------------
	//-----------------------
	public class SGlobalGameResources
	{
		public SSpawnPointFlagResources pFlagResources;
		
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public SObjectFootprintInfo[] apGridObjectFootprintList;
		
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public STileMarkerInfo[] apTileMarkerInfo;
		
		public SGridObjectTypeInfoSet pObjectTypeSets;
		
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public SSpawnPointResources[] apSpawnPointResources;

		public SAmbientSoundList pAmbientSoundList;
		
		[MarshalAs (UnmanagedType.ByValArray, SizeConst=32)]
		public SBackgroundPropInfo[] apBackgroundPropList;

		public SLevelLightSettingsList pLightSettingsList;
	};
	#endregion
}

namespace TelviLin
{
	#region Class: CGlobalGameDataManager
	//-----------------------
	//-----------------------
	public class CGlobalGameDataManager
	{
		public static CGlobalGameDataManager	g_GlobalGameData = new CGlobalGameDataManager();
		
		protected SGlobalGameResources			m_pResources;
		
		//Initialise
		//-----------------------
		public CGlobalGameDataManager()
		{
			//Zero pointers
			m_pResources			= null;
		}
		
		/// <summary>
		/// Stores the tables by reference; every lookup reads from this object.
		/// </summary>
		public void Initialise(SGlobalGameResources pResources)
		{
			m_pResources			= pResources;
		}
		//-----------------------
		
		//Other Functions
		//-----------------------
		public SGridFootprintData FindFootprintData(uint nShapeHash)
		{
			SGridFootprintData pFoundData	= null;

			if(m_pResources != null)
			{
				uint nI = 0;

				// Stops at the first entry whose hash is 0, so the 32-slot table must contain such
				// an entry. Searching for hash 0 itself never matches.
				while((m_pResources.apGridObjectFootprintList[nI].nShapeHash != 0))
				{
					if(m_pResources.apGridObjectFootprintList[nI].nShapeHash == nShapeHash)
					{
						pFoundData = m_pResources.apGridObjectFootprintList[nI].pData;
						break;
					}

					nI++;
				}
			}

			return pFoundData;
		}
		
		public STileMarkerInfo FindTileMarkerInfo(uint nShapeHash)
		{
			STileMarkerInfo	pFoundInfo	= null;

			if(m_pResources != null)
			{
				uint nI = 0;

				// Unlike the footprint scan, this one ends on a zero type, so a marker with type 0
				// hides every marker after it.
				while((m_pResources.apTileMarkerInfo[nI].eType != 0))
				{
					if(nShapeHash == m_pResources.apTileMarkerInfo[nI].nShapeHash)
					{
						pFoundInfo = m_pResources.apTileMarkerInfo[nI];
						break;
					}

					nI++;
				}
			}

			return pFoundInfo;
		}
		
		public SSpawnPointFlagResources GetSpawnPointFlagResources()
		{
			if(m_pResources != null)
			{
				return m_pResources.pFlagResources;
			}
			
			return null;
		}
		
		public SGridObjectTypeInfoList GetGridObjectTypeList(uint nObjectSet)
		{
			if(m_pResources != null)
			{
				// An out-of-range set index falls back to set 0. For example, with a count of 3,
				// set 5 returns list 0.
				if(nObjectSet < m_pResources.pObjectTypeSets.nObjectTypeListCount)
				{
					return m_pResources.pObjectTypeSets.apTypeInfoLists[nObjectSet];
				}
				else
				{
					return m_pResources.pObjectTypeSets.apTypeInfoLists[0]; //Return Default
				}
			}
			
			return null;
		}
		
		public SSpawnPointResources GetSpawnPointResources(uint nShapeHash)
		{
			if(m_pResources != null)
			{
				uint nI = 0;
				// Reads slot 0 before the loop, so the table needs at least its terminating
				// zero-hash entry.
				SSpawnPointResources pResources = m_pResources.apSpawnPointResources[nI];

				while(pResources.nShapeHash != 0)
				{
					if(pResources.nShapeHash == nShapeHash)
					{
						return pResources;
					}

					nI++;
					pResources = m_pResources.apSpawnPointResources[nI];
				}
			}

			return null;
		}
		
		public Galbenor.SSoundEffect GetAmbientSound(uint nIndex)
		{
			if(m_pResources != null)
			{
				// An out-of-range index returns null here, unlike the light-setting lookup.
				if(nIndex < m_pResources.pAmbientSoundList.nSoundCount)
				{
					return m_pResources.pAmbientSoundList.apSounds[nIndex];
				}
			}

			return null;
		}

		public SBackgroundPropInfo FindBackgroundPropInfo(uint nShapeHash)
		{
			if(m_pResources != null)
			{
				uint nI = 0;
				SBackgroundPropInfo pInfo = m_pResources.apBackgroundPropList[nI];

				// Background props end on a type of 0xFFFFFFFF rather than zero, so entries with a
				// zero hash or zero type are still searched.
				while(pInfo.nType!=0xFFFFFFFF)
				{
					if(nShapeHash == pInfo.nShapeHash)
					{
						return pInfo;
					}

					nI++;
					pInfo = m_pResources.apBackgroundPropList[nI];
				}
			}

			return null;
		}

		public SLevelLightSettings GetLightSettings(uint nIndex)
		{
			if(m_pResources != null)
			{
				if(nIndex < m_pResources.pLightSettingsList.nSettingCount)
				{
					return m_pResources.pLightSettingsList.aSettings[nIndex];
				}
				else
				{
					// An index past nSettingCount returns the first setting instead of null.
					return m_pResources.pLightSettingsList.aSettings[0]; //Return Default
				}
			}

			return null;
		}
	};
	#endregion
}
