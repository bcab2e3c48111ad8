/*
 * Records which level packs have been bought and stores that record as one chunk of the save game.
 * The state lives in the shared g_InAppPurchaseManager instance. WriteSaveGameData writes it after
 * a four-field header, and ReadSaveGameData reads it back in the same order, so the two methods
 * must change together.
 */
namespace TelviLin
{
	using Sce.PlayStation.Core;
	using Sce.PlayStation.HighLevel.GameEngine2D;
	using Sce.PlayStation.HighLevel.GameEngine2D.Base;
	using Sce.PlayStation.HighLevel.UI;
	using System.IO;
	
	
	public class CInAppPurchaseManager
	{
		
		private const uint SAVEDATA_VERSION = 0x1;
		
		/// <summary>
		/// Indexed by the ELevelPack value cast to int, so only packs 0 and 1 fit. A value of 1
		/// means bought; anything else, including the initial 0, reads as not available.
		/// </summary>
		private uint[] m_bLevelPackPurchased = new System.UInt32[2];
		
		public static CInAppPurchaseManager g_InAppPurchaseManager = new CInAppPurchaseManager();
		
		public CInAppPurchaseManager()
		{
		}
		
		public bool IsLevelPackAvailable(ELevelPack eLevelPack)
		{
			return (this.m_bLevelPackPurchased[(System.Int32)(eLevelPack)] == 0x1);
		}
		
		public void LevelPackPurchased(ELevelPack eLevelPack)
		{
			this.m_bLevelPackPurchased[(System.Int32)(eLevelPack)] = 0x1;
		}
		
		/// <summary>
		/// Counts only the payload of two 4-byte values, giving 8; the four header fields are not
		/// included.
		/// </summary>
		public static uint GetSaveGameDataSize()
		{
			uint nDataSize = (uint)(0x0);
			nDataSize = (uint)(nDataSize + sizeof(uint));
			nDataSize = (uint)(nDataSize + sizeof(uint));
			return nDataSize;
		}
		
		public static object WriteSaveGameData(Galbenor.SSaveGameChunkHeader pHeader, object pData)
		{
			pHeader.nChunkID = 0x6;
			pHeader.nLength = CInAppPurchaseManager.GetSaveGameDataSize();
			pHeader.nVersion = CInAppPurchaseManager.SAVEDATA_VERSION;
			pHeader.nPad = 0x0;
			// pData must be a BinaryWriter, otherwise this cast throws InvalidCastException.
			BinaryWriter pWriter = (BinaryWriter)(pData);
			pWriter.Write(pHeader.nChunkID);
			pWriter.Write(pHeader.nLength);
			pWriter.Write(pHeader.nVersion);
			pWriter.Write(pHeader.nPad);
			pWriter.Write(CInAppPurchaseManager.g_InAppPurchaseManager.m_bLevelPackPurchased[0]);
			pWriter.Write(CInAppPurchaseManager.g_InAppPurchaseManager.m_bLevelPackPurchased[1]);
			return pData;
		}
		
		/// <summary>
		/// Reads the four header fields and then the two purchase values in exactly the order
		/// WriteSaveGameData writes them, overwriting the shared instance's array.
		/// </summary>
		public static void ReadSaveGameData(Galbenor.SSaveGameChunkHeader pHeader, object pData)
		{
			BinaryReader pReader = (BinaryReader)(pData);
			pHeader.nChunkID = pReader.ReadUInt32();
			pHeader.nLength = pReader.ReadUInt32();
			pHeader.nVersion = pReader.ReadUInt32();
			pHeader.nPad = pReader.ReadUInt32();
			CInAppPurchaseManager.g_InAppPurchaseManager.m_bLevelPackPurchased[0] = pReader.ReadUInt32();
			CInAppPurchaseManager.g_InAppPurchaseManager.m_bLevelPackPurchased[1] = pReader.ReadUInt32();
		}
	}
}
