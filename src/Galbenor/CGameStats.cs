/*
 * Base class for game statistics that holds an enable flag and a resource block. Only SetEnabled,
 * IsEnabled and the two count getters use state. The stat getters return zero or null, and the
 * remaining methods have empty bodies.
 */
namespace Galbenor
{
	public class CGameStats
	{
		protected bool m_bEnabled;
		protected SGameStatsResources m_pRes;

		public virtual void VInitialise(SGameStatsResources pRes)
		{
		}

		public virtual void VReset()
		{
		}

		public void IncrementItem(uint nStatID, uint nIncrement = 1)
		{
		}

		public void SetItem(uint nStatID, uint nValue)
		{
		}

		public void SetItemBit(uint nStatID, uint nBit)
		{
		}

		public void SetItemIfLarger(uint nStatID, int nValue)
		{
		}

		public uint GetStatCount()
		{
			// Both count getters read through m_pRes, so the resources must be assigned before
			// either runs, or a NullReferenceException follows.
			return m_pRes.m_pSettings.m_nStatCount;
		}

		public uint GetDisplayCount()
		{
			return m_pRes.m_pSettings.m_nMaxDisplay;
		}

		public uint GetStatValue(uint nStatID)
		{
			return 0;
		}

		public SGameStatResource GetStatByID(uint nStatID)
		{
			return null;
		}

		public SGameStatResource GetStatByIndex(uint nIndex)
		{
			return null;
		}

		public uint GetSaveGameDataSize()
		{
			return 0;
		}

		public object WriteSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
			return null;
		}

		public void ReadSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
		}

		public void SetEnabled(bool bEnable)
		{
			m_bEnabled = bEnable;
		}

		public bool IsEnabled()
		{
			return m_bEnabled;
		}
	}
}
