/*
 * Starts the game and runs its frame loop. AppMain sets up graphics, the UI system,
 * language-dependent fonts, the 2D director and the Galbenor state machine, then repeats update,
 * clear, render and buffer swap until the state machine reports it is done. The graphics context,
 * shader program, fonts and 2D scene live in static fields and are handed out by getters, so
 * Initialize must finish before other code asks for them. SplashScreenScene is the first UI scene
 * shown: a white background, a logo that fades in and two localized labels, with the panel and
 * logo released once the scene is hidden.
 */
using Galbenor;
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
	/// <summary>
	/// Static entry point and holder of the shared rendering objects; every field is filled by
	/// Initialize, and the getters below return null until then.
	/// </summary>
	public class AppMain
	{
		// fade
		public const float TIME_OUT = 500.0f; // millisecs
		public const float TIME_IN  = 500.0f; // millisecs
		
		private static Sce.PlayStation.HighLevel.GameEngine2D.Scene 			scene;
		private static GraphicsContext 	graphics;
		private static BasicProgram 	program;
		private static FontMap theFontMap;		
		private static UIFont theUIFont26;
		private static UIFont theUIFont20;
		static Stopwatch stopwatch = new Stopwatch();
		
		public static FontMap GetFont()
		{
			return theFontMap;
		}

		public static UIFont GetUIFont()
		{
			return theUIFont26;
		}
		
		public static UIFont GetUIFont20()
		{
			return theUIFont20;
		}
		
		public static BasicProgram GetBasicProgram()
		{
			return program;
		}
		
		public static GraphicsContext GetContext()
		{
			return graphics;
		}
		
		public static Sce.PlayStation.HighLevel.GameEngine2D.Scene Get2DScene()
		{
			return scene;
		}
		
		/// <summary>
		/// Calls Initialize once, loops one frame per pass, and calls Terminate after the loop
		/// exits.
		/// </summary>
		public static void GameMain(string[] args)
		{
			Initialize();
			
			bool run = true;
			stopwatch.Start();
			while (run)
			{
				SystemEvents.CheckEvents();
				// When GameUpdate returns false the rest of this pass still clears, renders and
				// swaps; the loop ends only at the next condition check.
				run = GameUpdate();
				
				graphics.SetClearColor(0.0f, 0.0f, 0.0f, 0.0f);
				graphics.Clear();
				
				graphics.SetPolygonOffset( 0.0f, 0.0f );
			
				// The state machine draws first, then the 2D director, then the UI, so UI widgets
				// end up above game content.
				GameRender();
	
				// display the built content
				Director.Instance.Render();
				
				UISystem.Render();
		
				graphics.SwapBuffers();
				
				// PostSwap must come after SwapBuffers, closing the director's frame.
				Director.Instance.PostSwap();
			}
			
			Terminate();
		}
		
		private static string theFontFile;
		
		private static Sce.PlayStation.HighLevel.GameEngine2D.Label m_fpsLabel;
		
		private static float theFontScale;
		private static string theCharSet;
		
		static private Dictionary<string,object> m_pSceneDictionary;

		/// <summary>
		/// Order matters here: the graphics context must exist before InitialiseLanguage reads the
		/// screen size, and the 26-point font must exist before the splash scene's constructor
		/// calls GetUIFont.
		/// </summary>
		private static void Initialize()
		{
			graphics = new GraphicsContext();
			program = new BasicProgram( null );
			
			UISystem.Initialize(graphics);
			UISystem.ScenePushTransition = null;
			UISystem.ScenePopTransition = null;

			InitialiseLanguage();
			// The size is scaled and then truncated; on a 960x544 screen with a default-language
			// font the scale is 0.9, so 26 * 0.9 = 23.4 gives 23.
			theUIFont26 = new UIFont("/Application/assets/fonts/"+theFontFile, (int)((float)26*theFontScale), FontStyle.Bold);
			
			// The splash scene is made the current UI scene here; it is also stored under "splash"
			// at the end of this method.
			SplashScreenScene splash = new SplashScreenScene();
			UISystem.SetScene(splash);
			
			// 'frame 1'
			graphics.SetClearColor(0.0f, 0.0f, 0.0f, 0.0f);
			graphics.Clear();
			
			// No touch data is passed during these startup frames.
			UISystem.Update(null);
			UISystem.Render();
					
			graphics.SwapBuffers();
			
			// 'frame 2' needed so we don't get a corrupt back buffer flash
			graphics.Clear();
		
			UISystem.Update(null);
			UISystem.Render();
			graphics.SwapBuffers();
			
			LlSystemEntryPlatformSpecific.ResetTimer();
			
			// init director system
			Director.Initialize(300, 300, graphics);
			
			// set up scene
			scene = new Sce.PlayStation.HighLevel.GameEngine2D.Scene();
			scene.Camera.SetViewFromViewport();
			Director.Instance.RunWithScene(scene, true);
			
			// GameMain already clears the screen before each frame is rendered.
			scene.NoClear = true;
			// With a scale of 0.9 this gives 18; the FontMap below gives 28 (from 28.8).
			theUIFont20 = new UIFont("/Application/assets/fonts/"+theFontFile, (int)(20.0f*theFontScale), FontStyle.Bold);
			// The FontMap is built only from theCharSet, so it holds exactly the characters
			// collected from the string table plus the digits.
			theFontMap = new FontMap(new Font("/Application/assets/fonts/"+theFontFile, (int)(32.0f*theFontScale), FontStyle.Bold), theCharSet, 2048);
			
			LlSystem.SetMaxTimeDelta(1.0f/15.0f);
			LlInput.SetLogicalControlMap( ControlsPlatformSpecific.g_asControlMap, 75 );
			LlInput.SetLogicalControllerMap( ControlsPlatformSpecific.g_sLogicalController );
			
			// bootstrap the game
			CGameOptions.g_GameOptions.UpdateInitialValues();
				
			// init the resource manager
			CResourceManager.g_ResourceManager.Initialise();
				
			// load the global resources
			CResourceManager.g_ResourceManager.LoadGlobalResources();
				
			// init the touch and fade systems, these handle all the touch input
			CScreenFade.g_ScreenFade.Initialise();
			CTouchInput.g_TouchInput.Initialise();	
			
			Galbenor.CGameState g_NextState;
			// Sets up the first chain of states: the loading state leads to the splash state, and
			// the splash state leads to the title screen.
			CStateBasicLoading.g_cStateCStateBasicLoading.Initiailse(0, CStateSplashScreen.g_cStateCStateSplashScreen);
			CStateSplashScreen.g_cStateCStateSplashScreen.SetNextState(CStateNewFrontEndTitleScreen.g_cStateCStateNewFrontEndTitleScreen);
			g_NextState = CStateBasicLoading.g_cStateCStateBasicLoading;
				
			bool	g_bPuzzleMode = false;
			if( g_bPuzzleMode )
			{
				g_NextState = CGameManager.g_GameManager.InitForPuzzleMode(0, 0);
			}
			CGameState.LlStateMachineChangeState( g_NextState );
			
			// initial update to set time to zero
    		LlSystem.UpdateTime();
			
			// Created only here, so AddUIScene, RemoveUIScene and GetUIScene must not run before
			// Initialize completes.
			m_pSceneDictionary = new Dictionary<string, object>();
			m_pSceneDictionary.Add("splash", splash);
		}

		static private Dictionary<string,UILanguage> m_pLanguageDictionary;

		/// <summary>
		/// Picks the UI language from the system setting, chooses the font file and scale for it,
		/// and gathers every distinct character the string table can show.
		/// </summary>
		private static void InitialiseLanguage()
		{
			m_pLanguageDictionary = new Dictionary<string, UILanguage>()
				{
					{ "en-GB", UILanguage.English },
					{ "en-US", UILanguage.American },
					{ "fr-FR", UILanguage.French },
					{ "de-DE", UILanguage.German },
					{ "it-IT", UILanguage.Italian },
					{ "es-ES", UILanguage.Spanish },
					{ "ko-KR", UILanguage.Korean },
					{ "ja-JP", UILanguage.Japanese } 
				};
			
			string sLanguage;

			sLanguage = SystemParameters.Language;
			// A missing or unlisted system language falls back to British English.
			if( sLanguage == null || !m_pLanguageDictionary.ContainsKey(sLanguage) )
			{
				sLanguage = "en-GB";
			}
			
			// The scale is the larger of the two ratios to the 960x544 design size; a 1920x1088
			// screen gives 2.0 for both, so the scale is 2.0.
			float fWidthScale = (GetContext().Screen.Width/960.0f);
			float fHeightScale = (GetContext().Screen.Height/544.0f);
			theFontScale = (fWidthScale>fHeightScale) ? fWidthScale : fHeightScale;
			
			// Because of the fallback above, this check always succeeds.
			if( m_pLanguageDictionary.ContainsKey(sLanguage) )
			{
				UILanguage eLanguage;
				eLanguage = m_pLanguageDictionary[sLanguage];
				UIStringTable.UILanguage = eLanguage;
				
				switch( eLanguage )
				{
					case UILanguage.Korean:
						theFontFile = "UNBATANG.TTF";
						theFontScale *= 1;
						break;
					case UILanguage.Japanese:
						theFontFile = "SAZANAMI.TTF";
						theFontScale *= 1;
						break;
					default:				
						theFontFile = "GROBOLD.TTF";
						// Korean and Japanese keep the screen scale unchanged; every other
						// language shrinks it by a tenth.
						theFontScale *= 0.9f;				
						break;
			    }
				
				List<char> theCharSetList = new List<char>();
				int size = UIStringTable.GetTableSize();
				// The extra pass at -1 puts the digits first, so numbers can be drawn even when no
				// table string contains them.
				for(int i=-1 ; i<size ; i++)
				{
					String s;
					if(i==-1)	s = "0123456789";
					else	s = UIStringTable.GetFromInt(i);
					for(int j=0 ; j<s.Length; ++j)
					{
						// Deduplicates with a linear scan of the list; theCharSet starts as null,
						// which string concatenation treats as empty.
						if(!theCharSetList.Contains(s[j]))
						{
							theCharSetList.Add(s[j]);
							theCharSet += s[j];
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Dictionary.Add throws if the key is already registered.
		/// </summary>
		public static void AddUIScene(String key, object o)
		{
			m_pSceneDictionary.Add(key, o);
		}

		/// <summary>
		/// Removing a key that is not present does nothing.
		/// </summary>
		public static void RemoveUIScene(String key)
		{
			m_pSceneDictionary.Remove(key);
		}


		/// <summary>
		/// Returns null when nothing is registered under the key.
		/// </summary>
		public static object GetUIScene(String key)
		{
			object o = null;

			if (m_pSceneDictionary.ContainsKey(key))
			{
				o = m_pSceneDictionary[key];
			}
		
			return o;
		}

		
		private static void Terminate()
		{
		}
		
		/// <summary>
		/// Advances time, feeds input, fade and music, then steps the state machine; returns false
		/// to end the main loop.
		/// </summary>
		private static bool GameUpdate()
		{
			float tm_delta = LlSystem.GetTimeDelta();
			LlSystem.Update();
				
			// update the touch structure
			List<TouchData> touchList = null;
			
			// The same touch list is passed to both the game's touch handler and the UI system.
			touchList = Touch.GetData(0);
			CTouchInput.g_TouchInput.Update( touchList );
				
			// update the screen fade
			CScreenFade.g_ScreenFade.Update();
				
			// update the music manager
			CMusicManager.g_MusicManager.Update( LlSystem.GetTimeDelta() );
				
			// horrible hack for top level game states quitting back through the system
			// this means the thread control is returned back to the system, to allow it to go on suspend, or shutdown
			if( !CGameState.LlStateMachineUpdate() )
			{
				// Returning here skips the UI and director updates for this frame.
				return false;
			}
		
			GamePadData gamePad = LlInputPlatformSpecific.getGamePadData();
			UISystem.Update(touchList, ref gamePad);
			
			Director.Instance.Update();
			
			return true;		
		}
		
		/// <summary>
		/// The fade is drawn first, and the current state's rendering follows it.
		/// </summary>
		private static void GameRender()
		{
			// render the screen fade
			CScreenFade.g_ScreenFade.Render();
				
			CGameState.LlStateMachineRender();						
		}
	}
	
	/// <summary>
	/// First UI scene, shown while the game loads.
	/// </summary>
	public class SplashScreenScene : Sce.PlayStation.HighLevel.UI.Scene
	{	   
	    private Sce.PlayStation.HighLevel.UI.Panel sceneBackgroundPanel;
	    private Sce.PlayStation.HighLevel.UI.ImageBox VelretoLogo;
	    private Sce.PlayStation.HighLevel.UI.Label Label_1;
	    private Sce.PlayStation.HighLevel.UI.Label Label_2;
	    private Sce.PlayStation.HighLevel.UI.LayoutOrientation _currentLayoutOrientation;
	    
	    /// <summary>
	    /// The layout is always horizontal when built through this overload.
	    /// </summary>
	    private void InitializeWidget()
	    {
	        InitializeWidget(LayoutOrientation.Horizontal);
	    }
	    
	    private void InitializeWidget(LayoutOrientation orientation)
	    {
	        // Create each widget
	        sceneBackgroundPanel = new Sce.PlayStation.HighLevel.UI.Panel();
	        sceneBackgroundPanel.Name = "sceneBackgroundPanel";
	        VelretoLogo = new Sce.PlayStation.HighLevel.UI.ImageBox();
	        VelretoLogo.Name = "VelretoLogo";
	        Label_1 = new Sce.PlayStation.HighLevel.UI.Label();
	        Label_1.Name = "Label_1";
	        Label_2 = new Sce.PlayStation.HighLevel.UI.Label();
	        Label_2.Name = "Label_2";
	       
	        // Set params
	        sceneBackgroundPanel.BackgroundColor = new UIColor(1.0000f, 1.0000f, 1.0000f, 1.0000f);
	        VelretoLogo.Image = new ImageAsset("/Application/assets/FE_VelretoLogo.png");
	        VelretoLogo.ImageScaleType = ImageScaleType.AspectOutside;
	        Label_1.TextColor = new UIColor(0.3882f, 0.4510f, 0.5137f, 1.0000f);
	        Label_1.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
	        Label_1.LineBreak = LineBreak.Character;
	        Label_1.HorizontalAlignment = HorizontalAlignment.Center;
	        Label_1.TextShadow = new TextShadowSettings(){Color=new UIColor(0.5020f, 0.5020f, 0.5020f, 0.4980f), HorizontalOffset=2.0000f, VerticalOffset=2.0000f};
	        Label_2.TextColor = new UIColor(0.3882f, 0.4510f, 0.5137f, 1.0000f);
	        Label_2.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Bold);
	        Label_2.LineBreak = LineBreak.Character;
	        Label_2.HorizontalAlignment = HorizontalAlignment.Right;
	        Label_2.VerticalAlignment = VerticalAlignment.Bottom;
	       
	        // Add widget to rootWidget
	        RootWidget.AddChildLast(sceneBackgroundPanel);
	        RootWidget.AddChildLast(VelretoLogo);
	        RootWidget.AddChildLast(Label_1);
	        RootWidget.AddChildLast(Label_2);
	       
	        // Register event handler
	        this.Showing += new System.EventHandler(onShowing);
	        this.Shown += new System.EventHandler(onShown);
	       
	        // Set layout by arguments
	        SetWidgetLayout(orientation);
			// Sets the label texts; the constructor later appends to Label_2's text.
			UpdateLanguage();
	    }
	    
	    /// <summary>
	    /// Applies fixed positions for a 544x960 portrait or 960x544 landscape design and remembers
	    /// which one was used.
	    /// </summary>
	    public void SetWidgetLayout(LayoutOrientation orientation)
	    {
	        switch(orientation)
	        {
	        case LayoutOrientation.Vertical:
	            DesignWidth = 544;
	            DesignHeight = 960;
	            sceneBackgroundPanel.SetPosition(0.0000f, 0.0000f);
	            sceneBackgroundPanel.SetSize(544.0000f, 960.0000f);
	            sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Left | Anchors.Right | Anchors.Bottom;
	            sceneBackgroundPanel.Visible = true;
	            VelretoLogo.SetPosition(332.0000f, 36.0000f);
	            VelretoLogo.SetSize(200.0000f, 200.0000f);
	            VelretoLogo.Anchors = Anchors.None;
	            VelretoLogo.Visible = true;
	            Label_1.SetPosition(383.0000f, 405.0000f);
	            Label_1.SetSize(214.0000f, 36.0000f);
	            Label_1.Anchors = Anchors.None;
	            Label_1.Visible = true;
	            Label_2.SetPosition(370.0000f, 466.0000f);
	            Label_2.SetSize(214.0000f, 36.0000f);
	            Label_2.Anchors = Anchors.None;
	            Label_2.Visible = true;
	            break;
	        case LayoutOrientation.Horizontal:
	            DesignWidth = 960;
	            DesignHeight = 544;
	            sceneBackgroundPanel.SetPosition(0.0000f, 0.0000f);
	            sceneBackgroundPanel.SetSize(960.0000f, 544.0000f);
	            sceneBackgroundPanel.Anchors = Anchors.Top | Anchors.Left | Anchors.Right | Anchors.Bottom;
	            sceneBackgroundPanel.Visible = true;
	            // In landscape the logo covers the whole design area and is anchored to stretch
	            // with it.
	            VelretoLogo.SetPosition(0.0000f, 0.0000f);
	            VelretoLogo.SetSize(960.0000f, 544.0000f);
	            VelretoLogo.Anchors = Anchors.Height | Anchors.Width;
	            VelretoLogo.Visible = true;
	            Label_1.SetPosition(214.0000f, 378.0000f);
	            Label_1.SetSize(531.0000f, 63.0000f);
	            Label_1.Anchors = Anchors.None;
	            Label_1.Visible = true;
	            Label_2.SetPosition(499.0000f, 473.0000f);
	            Label_2.SetSize(439.0000f, 54.0000f);
	            Label_2.Anchors = Anchors.None;
	            Label_2.Visible = true;
	            break;
	        }
	       
	        _currentLayoutOrientation = orientation;
	    }
	    
	    public void UpdateLanguage ()
		{
			Label_1.Text = UIStringTable.Get(UIStringID.RESID61);
			Label_2.Text = UIStringTable.Get(UIStringID.RESID76);
		}
	   
	    /// <summary>
	    /// Hides the logo before the scene appears so the fade in onShown starts from invisible.
	    /// </summary>
	    private void onShowing(object sender, System.EventArgs e)
	    {
	        switch(_currentLayoutOrientation)
	        {
	        case LayoutOrientation.Vertical:
	            VelretoLogo.Visible = false;
	            break;
	        case LayoutOrientation.Horizontal:
	            VelretoLogo.Visible = false;
	            break;
	        }
	    }
	   
	    /// <summary>
	    /// Starts a fade-in on the logo once the scene is visible; both orientations do the same
	    /// thing.
	    /// </summary>
	    private void onShown(object sender, System.EventArgs e)
	    {
	        switch(_currentLayoutOrientation)
	        {
	        case LayoutOrientation.Vertical:
	            {
	            FadeInEffect fadeInEffect = new FadeInEffect();
	            fadeInEffect.Widget = VelretoLogo;
	            fadeInEffect.Start();
	            }
	            break;
	        case LayoutOrientation.Horizontal:
	            {
	            FadeInEffect fadeInEffect = new FadeInEffect();
	            fadeInEffect.Widget = VelretoLogo;
	            fadeInEffect.Start();
	            }
	            break;
	        }
	    }
	   
	    /// <summary>
	    /// Removes the logo image from the image cache.
	    /// </summary>
	    public void Dispose()
	    {
	        VelretoLogo.Image.UnloadFromCache();
	    }
	   
	    public SplashScreenScene()
	    {
	        InitializeWidget();
	       
	        // Replaces the system fonts set in InitializeWidget with the shared localized font, so
	        // AppMain's 26-point font must already exist.
	        Label_1.Font = AppMain.GetUIFont();
	        Label_2.Font = AppMain.GetUIFont();
	        
	        // Appended after UpdateLanguage has set the localized text.
	        Label_2.Text += "...";
	        
	        this.Hidden += new EventHandler(OnHiddenScene);
	    }
	   
	    ~SplashScreenScene()
	    {
	    }
	   
	    /// <summary>
	    /// Disposes the background panel and the logo and clears their references once the scene is
	    /// hidden.
	    /// </summary>
	    void OnHiddenScene(object sender, System.EventArgs e)
	    {
			sceneBackgroundPanel.Dispose();
	        sceneBackgroundPanel = null;
	        VelretoLogo.Dispose();
	        VelretoLogo = null;
	    }
	}
}
