/*
 * Pause state layered on CStatePause: begin, end and render defer to the base class. All menu
 * handling is gated on m_bRenderMenu, which the constructor sets false while leaving m_pMenu null.
 * When the flag is set, each update refreshes which menu blocks are active (phone icon, restart,
 * leaderboards, achievements) and advances the menu. Each render then draws the menu, unlocks the
 * game once the UnlockNow block reports completion, and applies the Cheat toggle to the outfit
 * globals and game options.
 */
using Galbenor;
using Sce.PlayStation.Core;

namespace TelviLin
{
	public class CStatePauseMenu : CStatePause
	{
		// Parameters...
		protected CPolarPanelMenu m_pMenu;
		protected bool m_bAllowRestart;
		protected bool m_bRenderMenu;
		protected uint m_nPausePlayer;

		// Constructor...
		public CStatePauseMenu()
		{
			m_pMenu = null;
			m_bAllowRestart = true;
			// The pause menu is the PauseScene that CStatePause pushes; no panel menu is created.
			m_bRenderMenu = false;
			m_nPausePlayer = 0;
		}
		
		// Is the pause menu available???
		public void SetAllowRestart(bool bAllowRestart)
		{
			m_bAllowRestart = bAllowRestart;
		}

		public void SetPausePlayer(uint nPlayer)
		{
			m_nPausePlayer = nPlayer;
		}

		// Begin...
		protected override bool OnBegin()
		{
			base.OnBegin();
			
			return true;
		}
		
		protected override void OnEnd()
		{
			base.OnEnd();
		}
		
		protected override void OnUpdate()
		{
			if (m_bRenderMenu)
			{
				// Update the phone icon...
				UpdateIsTrialVersion();
				UpdateAllowRestart();
				UpdateLeaderboardsAvailable();
				UpdateAchievementsAvailable();
				
				// The time delta is multiplied by 1000, so the menu receives milliseconds.
				m_pMenu.Update(LlSystem.GetTimeDelta() * 1000.0f);
			}
		}
		
		protected override void OnPause()
		{
			// We have been paused by another state...
		}
		
		protected override void OnResume()
		{
			// We have been put back to the front state...
		}
		
		protected override void VStateRender()
		{
			base.VStateRender();
			
			if (m_bRenderMenu)
			{	
				m_pMenu.Render();
				
				// Global unlock triggered?
				CPolarBlock pBlock = (CPolarBlock)m_pMenu.GetResource("UnlockNow");
				if (pBlock.GetStatus() == CConsumable.EConsumeStatus.ECS_COMPLETED)
				{
					// Game has been unlocked
					CGameManager.g_GameManager.UnlockGame();
				}
				
				// Cheat?
				CMenuToggle pCheat = (CMenuToggle)m_pMenu.GetResource("Cheat");
				// Values 1 and 2 set the outfit file globals, after which the stored option is 0.
				// Any other nonzero value is stored unchanged.
				uint nCheat = pCheat.GetValue();
				if (nCheat != 0)
				{
					if (nCheat == 1)
					{
						// Get Jazz out... - then return!
						nCheat = 0;
						CWorldCharacter.g_OutfitWigFile = "jazz";
						CWorldCharacter.g_OutfitTeeFile = "jazz";
						CWorldCharacter.g_OutfitTieFile = "";
					}
					else if (nCheat == 2)
					{
						// Get Jager out - then return!
						CWorldCharacter.g_OutfitWigFile = "";
						CWorldCharacter.g_OutfitTeeFile = "";
						CWorldCharacter.g_OutfitTieFile = "";
						nCheat = 0;
					}
				}
				// Runs on every rendered frame, so the stored option follows the toggle
				// continuously.
				CGameOptions.g_GameOptions.SetCheatOption(nCheat);
			}
		}
		
		// Helpers
		protected void DestroyMenu(CPolarPanelMenu pMenu)
		{
			// Setting pMenu to null clears only this parameter; the caller's reference, such as
			// m_pMenu, stays as it was.
			if (pMenu != null)
			{
				// Destroy components and items...
				pMenu.Destroy(true);
				pMenu = null;
			}
		}

		protected void UpdateIsTrialVersion()
		{
			CPolarBlock pBlock = (CPolarBlock)m_pMenu.GetResource("Phonecon");
			// The phone icon block is active only in the trial version.
			if (CGameManager.g_GameManager.IsTrialVersion())
			{
				pBlock.SetDeactivated(false);
			}
			else
			{
				pBlock.SetDeactivated(true);
			}			
		}
		
		protected void UpdateAllowRestart()
		{
			CPolarBlock pBlock = (CPolarBlock)m_pMenu.GetResource("Restart");
			// Runs every update, so the block follows the latest SetAllowRestart value.
			pBlock.SetDeactivated(!m_bAllowRestart);			
		}

		protected void UpdateLeaderboardsAvailable()
		{
			CPolarBlock pBlock = (CPolarBlock)m_pMenu.GetResource("Leaderboards");
			// When leaderboards are available the block is left as it is. When they are not, it is
			// hidden and deactivated and the menu's active state is re-snapped, and this repeats
			// on every update.
			if (CLocalisation.g_Data.IsLeaderboardsAvailable())
			{
			}
			else
			{
				pBlock.SetDeactivated(true);
				pBlock.SetVisible(false);
				m_pMenu.SnapToActiveState();
			}
		}

		protected void UpdateAchievementsAvailable()
		{
			CPolarBlock pBlock = (CPolarBlock)m_pMenu.GetResource("Achievements");
			if (CLocalisation.g_Data.IsAchievementsAvailable())
			{
			}
			else
			{
				pBlock.SetDeactivated(true);
				pBlock.SetVisible(false);
				m_pMenu.SnapToActiveState();
			}
		}

		/// <summary>
		/// A single shared instance, created when the type is initialised.
		/// </summary>
		public static CStatePauseMenu g_cStateCStatePauseMenu = new CStatePauseMenu();	// Singleton Method
		
	};
}
