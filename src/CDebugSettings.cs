/*
 * Holds debug switches and two numeric values in one shared instance, g_DebugSettings, whose
 * constructor calls Reset so every flag starts false and both numbers start at zero.
 */
namespace TelviLin
{
	using Galbenor;
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Audio;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.Core.Input;
	using Sce.PlayStation.HighLevel.GameEngine2D;
	using Sce.PlayStation.HighLevel.GameEngine2D.Base;
	
	
	public class CDebugSettings
	{
		
		// Debug Settings
		public System.Boolean m_bAIPaused;
		
		public System.Boolean m_bTimerPaused;
		
		public System.Boolean m_bAutoCompleteLevel;
		
		public System.Boolean m_bScreenEffectsDebugActive;
		
		public System.UInt32 m_nAchievementID;
		
		public System.Boolean m_bDrawSafeZone;
		
		public System.Boolean m_bForceLicenseMask;
		
		public System.Boolean m_bHideHUD;
		
		public System.UInt32 m_nLicenseMaskValue;
		
		/// <summary>
		/// Built by the static initializer, so the Reset defaults are in place before any code
		/// first reads the shared instance.
		/// </summary>
		public static CDebugSettings g_DebugSettings = new CDebugSettings();
		
		public CDebugSettings()
		{
			this.Reset();
		}
		
		/// <summary>
		/// Can be called again at any time to restore every field to its starting state; a new
		/// field needs its own line here to be cleared too.
		/// </summary>
		public void Reset()
		{
			this.m_bAIPaused = false;
			this.m_bTimerPaused = false;
			this.m_bAutoCompleteLevel = false;
			this.m_bScreenEffectsDebugActive = false;
			this.m_nAchievementID = (uint)(0x0);
			this.m_bDrawSafeZone = false;
			this.m_bForceLicenseMask = false;
			this.m_bHideHUD = false;
			this.m_nLicenseMaskValue = (uint)(0x0);
		}
	}
}
