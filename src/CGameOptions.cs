/*
 * Keeps the player's music, effects, gamma, help-text and touch-control settings in one shared
 * instance, g_GameOptions, which starts from the default getters. The volume setters clamp to
 * 0..1, store that value and push a rescaled level to the sound engine's groups, while the
 * GetCurrent getters read the engine back and undo the scaling. WriteSaveGameData writes a 16-byte
 * chunk header and then the five settings of g_GameOptions, and ReadSaveGameData reads them back
 * in the same order and hands them to the setters.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Galbenor;

namespace TelviLin
{
	public class CGameOptions
	{
		/// <summary>
		/// Written into every chunk header; ReadSaveGameData applies a chunk only when its version
		/// equals this value.
		/// </summary>
		private const uint GAME_OPTIONS_SAVEDATA_VERSION = 1;

		protected float m_fMusicVolume;
		protected float m_fSFXVolume;
		protected float m_fGamma;

		/// <summary>
		/// Flags kept as uint rather than bool so each one is written and read as exactly four
		/// bytes.
		/// </summary>
		protected uint m_bShowHelpText;
		protected uint m_bTouchControls;

		/// <summary>
		/// Shared instance that the save and load methods read and write; its constructor fills it
		/// with the defaults.
		/// </summary>
		public static CGameOptions g_GameOptions = new CGameOptions();

		public CGameOptions()
		{
			this.ResetToDefaultValues();
		}


		public void ResetToDefaultValues()
		{
			this.m_fMusicVolume = GetDefaultMusicVolume();
			this.m_fSFXVolume = GetDefaultSFXVolume();
			this.m_fGamma = GetDefaultGamma();

			this.m_bShowHelpText = GetDefaultHelpText();
			this.m_bTouchControls = GetDefaultTouchControls();
		}


		/// <summary>
		/// Pushes this instance's stored values through g_GameOptions' setters, so the volumes are
		/// clamped again and sent to the sound groups.
		/// </summary>
		public void UpdateInitialValues()
		{
			CGameOptions.g_GameOptions.SetMusicVolume(this.m_fMusicVolume);
			CGameOptions.g_GameOptions.SetSFXVolume(this.m_fSFXVolume);
			CGameOptions.g_GameOptions.SetGamma(this.m_fGamma);
			CGameOptions.g_GameOptions.SetShowHelpText(this.m_bShowHelpText);
			CGameOptions.g_GameOptions.SetTouchControls(this.m_bTouchControls);
		}





		/// <summary>
		/// With bSave false the music group's volume changes but m_fMusicVolume keeps its old
		/// value, so GetMusicVolume and the next save still report the old setting.
		/// </summary>
		public void SetMusicVolume(float fVolume, bool bSave = true)
		{
			float fClampedVolume = LlMath.ClampFloat(fVolume, 0.000000f, 1.000000f);
			// The engine gets 0.5/0.8 of the stored value: the default 0.8 becomes 0.5, and the
			// maximum 1.0 becomes 0.625.
			float fOriginal = (fClampedVolume * 0.500000f) / 0.800000f;

			LlSound.SetGroupVolume(ESoundVolumeGroup.ESVG_MUSIC, fOriginal);

			if (bSave) {
				this.m_fMusicVolume = fClampedVolume;
			}
		}


		public void SetSFXVolume(float fVolume, bool bSave = true)
		{
			float fClampedVolume = LlMath.ClampFloat(fVolume, 0.000000f, 1.000000f);
			float fOriginal = (fClampedVolume * 0.500000f) / 0.800000f;

			LlSound.SetGroupVolume(ESoundVolumeGroup.ESVG_SOUND_EFFECTS, fOriginal);
			// The ambient group gets the same level as the sound effects group, so a single slider
			// drives both of them.
			LlSound.SetGroupVolume(ESoundVolumeGroup.ESVG_AMBIENT_SOUND_EFFECTS, fOriginal);

			if (bSave) {
				this.m_fSFXVolume = fClampedVolume;
			}
		}


		public void SetGamma(float fGamma)
		{

		}


		public void SetShowHelpText(uint bOn)
		{

		}


		public void SetCheatOption(uint nCheat)
		{

		}


		public void SetTouchControls(uint bTouchControls)
		{
			this.m_bTouchControls = bTouchControls;
		}





		public float GetMusicVolume()
		{
			return this.m_fMusicVolume;
		}


		public float GetSFXVolume()
		{
			return this.m_fSFXVolume;
		}


		public float GetGamma()
		{
			return this.m_fGamma;
		}


		public uint GetShowHelpText()
		{
			return this.m_bShowHelpText;
		}


		public uint GetTouchControls()
		{
			return this.m_bTouchControls;
		}





		public float GetCurrentMusicVolume()
		{
			float fOriginal = LlSound.GetGroupVolume(ESoundVolumeGroup.ESVG_MUSIC);
			// Reverses the scaling used by the setters, so an engine level of 0.5 reads back as
			// 0.8.
			return (fOriginal * 0.800000f) / 0.500000f;
		}


		public float GetCurrentSFXVolume()
		{
			// Only the sound effects group is read; the ambient group is set to the same level by
			// SetSFXVolume.
			float fOriginal = LlSound.GetGroupVolume(ESoundVolumeGroup.ESVG_SOUND_EFFECTS);
			return (fOriginal * 0.800000f) / 0.500000f;
		}






		public float GetDefaultMusicVolume()
		{
			return 0.800000f;
		}


		public float GetDefaultSFXVolume()
		{
			return 0.800000f;
		}


		public float GetDefaultGamma()
		{
			return 0.500000f;
		}


		public uint GetDefaultHelpText()
		{
			return 1;
		}


		public uint GetDefaultTouchControls()
		{
			return 0;
		}





		/// <summary>
		/// Payload size without the header: three floats and two uints at four bytes each, 5 × 4 =
		/// 20.
		/// </summary>
		public static uint GetSaveGameDataSize()
		{
			return 20;
		}





		public static object WriteSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
			pHeader.nChunkID = (uint)ESaveGameType.ESAVEGAME_OPTIONS;
			pHeader.nLength = GetSaveGameDataSize();
			pHeader.nVersion = GAME_OPTIONS_SAVEDATA_VERSION;
			pHeader.nPad = (uint)0;

			// pData must be a BinaryWriter, or the cast throws; the write order below has to match
			// the read order in ReadSaveGameData.
			System.IO.BinaryWriter bw = (System.IO.BinaryWriter)pData;
			bw.Write(pHeader.nChunkID);
			bw.Write(pHeader.nLength);
			bw.Write(pHeader.nVersion);
			bw.Write(pHeader.nPad);

			bw.Write(g_GameOptions.GetMusicVolume());
			bw.Write(g_GameOptions.GetSFXVolume());
			bw.Write(g_GameOptions.GetGamma());
			bw.Write(g_GameOptions.GetShowHelpText());
			bw.Write(g_GameOptions.GetTouchControls());

			return bw;
		}





		/// <summary>
		/// pData must be a BinaryReader; the four header fields are always consumed from it.
		/// </summary>
		public static void ReadSaveGameData(SSaveGameChunkHeader pHeader, object pData)
		{
			System.IO.BinaryReader br = (System.IO.BinaryReader)pData;
			pHeader.nChunkID = br.ReadUInt32();
			pHeader.nLength = br.ReadUInt32();
			pHeader.nVersion = br.ReadUInt32();
			pHeader.nPad = br.ReadUInt32();

			// On a wrong chunk ID or version only the 16 header bytes are read, and the options
			// keep their current values.
			if (pHeader.nChunkID == (uint)ESaveGameType.ESAVEGAME_OPTIONS && pHeader.nVersion == GAME_OPTIONS_SAVEDATA_VERSION) {
				float fMusicVolume = br.ReadSingle();
				float fSFXVolume = br.ReadSingle();
				float fGamma = br.ReadSingle();

				uint bShowHelpText = br.ReadUInt32();
				uint bTouchControls = br.ReadUInt32();

				g_GameOptions.SetMusicVolume(fMusicVolume);
				g_GameOptions.SetSFXVolume(fSFXVolume);
				g_GameOptions.SetGamma(fGamma);
				g_GameOptions.SetShowHelpText(bShowHelpText);
				g_GameOptions.SetTouchControls(bTouchControls);
			}
		}
	}
}
