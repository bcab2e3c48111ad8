/*
 * Front-end game states for a main menu, a puzzle-mode level select and a completion screen. Each
 * state's OnBegin looks up a named UI scene from AppMain, creates and registers it only if it is
 * not there yet, then makes it the active UISystem scene. Button handlers pick the next state from
 * the static singleton instances and call FadeOutToState. The puzzle-mode singleton holds the
 * selected level pack, which the level-load handler and the completion screen read to offset level
 * numbers and choose a pack name and image. The completion screen switches between two text pages
 * on a timer.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using Galbenor;

namespace TelviLin
{
	public class CStateNewFrontEndMainMenu : CStateFrontEnd
	{
		/// <summary>
		/// Shared instance that other states pass to FadeOutToState to reach the main menu.
		/// </summary>
		public static CStateNewFrontEndMainMenu g_cStateNewFrontEndMainMenu
		= new CStateNewFrontEndMainMenu();

		public CStateNewFrontEndMainMenu()
		{
		}

		protected override bool OnBegin()
		{
			base.OnBegin();

			// The scene is cached under "menu", so later visits reuse the same instance instead of
			// building a new one.
			Scene pScene = AppMain.GetUIScene("menu") as Scene;
			if (pScene == null)
			{
				pScene = new FrontendMenuScene();
				AppMain.AddUIScene("menu", pScene);
			}

			UISystem.SetScene(pScene);

			return true;
		}

		protected override void OnEnd()
		{
			base.OnEnd();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
		}

		public void playGameButtonPressed()
		{
			CGameState pGameState = CStateNewFrontEndLevelMenu.g_cStateNewFrontEndLevelMenu;
			if (FadeOutToState(pGameState, false))
			{
			}
		}
	}

	/// <summary>
	/// Holds a static instance of this map-screen state under the field name shown and adds no
	/// behaviour of its own.
	/// </summary>
	public class CStateFrontEndMapScreen : CStateGameBase
	{
		public static CStateFrontEndMapScreen g_cStateNewFrontEndMainMenu
		= new CStateFrontEndMapScreen();

		public CStateFrontEndMapScreen()
		{
		}
	}

	/// <summary>
	/// Bundle of front-end textures and sounds taken from the global resources;
	/// loadLevelButtonPressed plays pSelectSFX from it.
	/// </summary>
	public class SNewFEResources
	{
		public STexture pLevelFrame;
		public STexture pPuzzleScreen;
		public STexture pStar;
		public STexture pStarGrey;
		public STexture pArrow;
		public STexture pPolar;
		public STexture pPolar2;
		public STexture pPolar3;
		public STexture pMainMenuPanelOn;
		public STexture pMainMenuPanelOff;
		public STexture pBearPlayGame;
		public STexture pBearHelpOptions;
		public SSoundEffect pMoveSFX;
		public SSoundEffect pSelectSFX;
		public SSoundEffect pSwitchSFX;
		public STexture pHelpOptionsHowToPlay;
		public STexture pHelpOptionsControls;
		public STexture pHelpOptionsSettings;
		public STexture pHelpOptionsCredits;
		public STexture pCongratsBackground;
		public STexture pCongratsTrophy;
		public SSoundEffect pCongratsCheerSFX;
		public SNewFETitleScreenRes pNewFETitleScreenRes;
	}

	public class CStateNewFrontEndPuzzleMode : CStateFrontEnd
	{
		private FrontendPuzzleModeScene pScene;

		protected bool m_bLastLevelCompleted;
		/// <summary>
		/// Index of the selected level pack; each pack covers a block of 50 level numbers.
		/// </summary>
		protected uint m_nLevelPack;

		public CStateNewFrontEndPuzzleMode()
		{}

		public void SetLastLevelCompleted()
		{
			m_bLastLevelCompleted = true;
		}

		protected override bool OnBegin()
		{
			base.OnBegin();

			// Create and set the scene
			this.pScene = AppMain.GetUIScene("puzzleselect") as FrontendPuzzleModeScene;
			if (pScene == null)
			{
				this.pScene = new FrontendPuzzleModeScene();
				AppMain.AddUIScene("puzzleselect", this.pScene);
			}
			// Init runs on every visit, even when the cached scene is reused, because OnEnd calls
			// Free on it.
			this.pScene.Init();
			UISystem.SetScene(this.pScene);

			return true;
		}

		protected override void OnEnd()
		{
			// Assumes OnBegin has run and set pScene; Free undoes the Init done there.
			this.pScene.Free();
			this.pScene = null;

			base.OnEnd();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
		}

		protected override void OnRender()
		{
			
		}

		public void loadLevelButtonPressed(uint selectedLevel)
		{
			SNewFEResources pNewFEResources = CResourceManager.g_ResourceManager.GetGlobalResources().pNewFEResources;
			// Clears the active UI scene before the fade into gameplay.
			UISystem.SetScene(null);
			// Turns the index within the pack into a global level number, e.g. level 3 in pack 2
			// becomes 3 + 50 * 2 = 103.
			selectedLevel += 50 * m_nLevelPack;
			uint selectedLevelPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			CGameState next_state = CGameManager.g_GameManager.InitForPuzzleMode(selectedLevel, selectedLevelPack);
			
            if (FadeOutToState(next_state, true))
			{
			}
			LlSound.PlayEffect(pNewFEResources.pSelectSFX);
		}

		public void backButtonPressed()
		{
			SFrontEndResources pFrontEndResources = CResourceManager.g_ResourceManager.GetGlobalResources().pFrontEnd;
			// Plays entry 2 of the front-end sound array as the back sound.
			LlSound.PlayEffect(pFrontEndResources.apSounds[2]);

			CGameState next_state = CStateNewFrontEndLevelMenu.g_cStateNewFrontEndLevelMenu;
			if (FadeOutToState(next_state, false))
			{}
		}

		public void SetSelectedPack( uint nPack )
		{
			m_nLevelPack = nPack;
		}

		public uint GetSelectedPack()
		{
			return m_nLevelPack;
		}

		public static CStateNewFrontEndPuzzleMode g_cStateCStateNewFrontEndPuzzleMode
		= new CStateNewFrontEndPuzzleMode();

	}

	public class CStateNewFrontEndGameComplete : CStateFrontEnd
	{
		/// <summary>
		/// Seconds each text page stays up, measured against the summed frame time deltas.
		/// </summary>
		private const float c_fPageDisplayTime = 10.0f;

		protected EPuzzleModeCompletionType m_eType;
		protected uint m_nTextPage;
		protected float m_fPageTimer;
		/// <summary>
		/// Becomes true once the second page has run its full time.
		/// </summary>
		protected bool m_bCanContinue;
		protected GameCompleteScene m_scene;

		public CStateNewFrontEndGameComplete()
		{}

		protected override bool OnBegin()
		{
			// Set before base.OnBegin so the base state sees it; this state then starts its own
			// music on the next calls.
			m_bHandlesOwnMusic = true;
			base.OnBegin();

			m_eType = CPuzzleModeManager.g_PuzzleModeManager.GetCompletionType( true );

            CMusicManager.g_MusicManager.Play(EMusicChannel.ECHANNEL_MUSIC, 10);

            // Create and set the scene
			this.m_scene = AppMain.GetUIScene("gamecomplete") as GameCompleteScene;
			if (this.m_scene == null)
			{
				this.m_scene = new GameCompleteScene();
				AppMain.AddUIScene("gamecomplete", this.m_scene);
			}
			UISystem.SetScene(this.m_scene);

			// Prepare the texts
			this.m_nTextPage = 0;
			this.m_fPageTimer = 0.0f;
			m_scene.SetLabel( GetMessageText() );
			m_scene.SetLevelPack( GetLevelPack() );
			m_scene.SetPicture( GetImage() );
			m_scene.ShowBackButton();

			CStateFrontEnd.PlayCrowdPositiveSound();

			return true;
		}

		protected override void OnEnd()
		{
			this.m_scene = null;
			base.OnEnd();
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
			float fTimeDelta = LlSystem.GetTimeDelta();
			this.m_fPageTimer += fTimeDelta;

			// Update the text
			
			if (this.m_fPageTimer > CStateNewFrontEndGameComplete.c_fPageDisplayTime)
			{
				this.m_fPageTimer = 0;
				if (m_nTextPage == 1)
				{
					m_bCanContinue = true;
				}
				m_nTextPage = (this.m_nTextPage + 1) % 2;
				m_scene.SetLabel( GetMessageText() );
				m_scene.SetPicture( GetImage() );
			}

			// Check confirm
			if (!IsFadingOut() && (LlInput.IsLogicalElementPressed(41) || LlInput.IsLogicalElementPressed(72)))
			{
			}
		}

		public void backButtonPressed(object sender, EventArgs e)
		{
			// The credits state is told to return to puzzle mode, then the fade goes to the
			// credits.
			CStateFrontEndCredits.g_cStateCStateFrontEndCredits.SetNextState( CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode );
			FadeOutToState(CStateFrontEndCredits.g_cStateCStateFrontEndCredits, false);

			CStateFrontEnd.PlaySelectSound();
		}

		protected override void OnRender()
		{
		}
		
		/// <summary>
		/// On page 0 the text depends on the completion type and joins two or three table strings
		/// with blank lines; page 1, or a type not listed, falls back to RESID72.
		/// </summary>
		protected string GetMessageText()
		{
			if( m_nTextPage == 0 )
			{
			switch( m_eType )
			{
				case EPuzzleModeCompletionType.EPMCT_ALL_UNLOCKED:
					return UIStringTable.Get(UIStringID.RESID65) + "\n\n" + UIStringTable.Get(UIStringID.RESID66);
				case EPuzzleModeCompletionType.EPMCT_ALL_COMPLETED:
					return UIStringTable.Get(UIStringID.RESID67) + "\n\n" + UIStringTable.Get(UIStringID.RESID68);
				case EPuzzleModeCompletionType.EPMCT_ALL_STARS:
					return UIStringTable.Get(UIStringID.RESID69) + "\n\n" + UIStringTable.Get(UIStringID.RESID70) + "\n\n" + UIStringTable.Get(UIStringID.RESID71);
			}
			}
			return UIStringTable.Get(UIStringID.RESID72);
		}
		
		/// <summary>
		/// Maps pack 0–2 to its display name; any other pack gives null.
		/// </summary>
		protected string GetLevelPack()
		{
			uint selectedPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			string ret = null;
			switch( selectedPack )
			{
			case 0: ret = "TelviLin"; break;
			case 1: ret = "Arctic Adventures"; break;
			case 2: ret = "Polar's Meltdown"; break;
			}
			return ret;
		}
		
		/// <summary>
		/// Page 0 picks the image by completion type and, for all stars, by selected pack; page 1
		/// always shows the panic image; unmatched cases return null.
		/// </summary>
		protected string GetImage()
		{
			string sImage = null;
			if( m_nTextPage == 0 )
			{
			switch( m_eType )
			{
				case EPuzzleModeCompletionType.EPMCT_ALL_UNLOCKED:
					sImage = "Credits_Polar_Medal.png";
					break;
				case EPuzzleModeCompletionType.EPMCT_ALL_COMPLETED:
					sImage = "Credits_Polar_Trophy.png";
					break;
				case EPuzzleModeCompletionType.EPMCT_ALL_STARS:
					switch( CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack() )
					{
					case 0: sImage = "Gui_Title_Polar_Snowman.png"; break;
					case 1: sImage = "Credits_Polar_Truck.png"; break;
					case 2: sImage = "Credits_Polar_Boat.png"; break;
					}
					break;
			}
			}
			else
			{
				sImage = "Credits_Polar_Panic.png";
			}
			return sImage;
		}
		
		/// <summary>
		/// Shared instance that other states fade to when puzzle mode is finished.
		/// </summary>
		public static CStateNewFrontEndGameComplete g_cStateCStateNewFrontEndGameComplete
		= new CStateNewFrontEndGameComplete();
	}
}
