/*
 * Builds and drives one level card in the puzzle-mode front end: a panel holding a screenshot, a
 * lock overlay, three grade stars, moves and time labels and an optional mini map of the level's
 * tiles. SetLevelNo picks the level and resolves its map file name, LoadScreenShot starts loading
 * the picture, and OnUpdate polls each frame: once the picture is ready it shows it and creates a
 * PuzzleMapView, whose tiles load on a thread-pool thread and become sprites when HasLoaded is
 * polled. Star counts, lock state and label text are recomputed when the card becomes visible or
 * the global show-map flag flips. Tile and star images live in static fields shared by every card,
 * and a tap on the frame starts the level unless it is locked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace TelviLin
{
    /// <summary>
    /// Panel for a single level card; it can be pointed at another level by calling SetLevelNo and
    /// LoadScreenShot again, with Clean releasing the previous level's screenshot and map.
    /// </summary>
    public class LevelSelect : Panel
    {
        /// <summary>
        /// Child widgets created in InitializeWidget; Dispose disposes and nulls all of them except
        /// PlaceHolder, so they cannot be used after disposal.
        /// </summary>
        ImageBox PlaceHolder;
        ImageBox LevelScreenShot;
        Button LockedOverlay;
        ImageBox LockedStar;
        Label LockedStarsRequired;
        Label LockedText;
        ImageBox LevelFrame;
        ImageBox Star2;
        ImageBox Star3;
        ImageBox Star1;
        Label PuzzleNumber;
        ImageBox MovesStar;
        Label MovesLabel;
        ImageBox TimeStar;
        Label TimeLabel;

        /// <summary>
        /// Layout chosen by the last SetWidgetLayout call; the effect methods branch on it.
        /// </summary>
        private LayoutOrientation _currentLayoutOrientation;

        /// <summary>
        /// Zero-based level index within the selected pack; it drives the stars-required threshold,
        /// the displayed number, the screenshot number and the tap action.
        /// </summary>
        private int nLevelNumber;
        /// <summary>
        /// Level index across all packs (nLevelNumber + pack * 50), used for every
        /// CPuzzleModeManager query.
        /// </summary>
        private int nPuzzleNumber;
        /// <summary>
        /// Tap detector attached to LevelFrame in the constructor; Dispose detaches it and its
        /// handler.
        /// </summary>
        private TapGestureDetector m_pTap;
        /// <summary>
        /// Map file name for the level, taken from the levels set with .LVL replaced by .PLVL;
        /// PuzzleMapView prefixes it with the scenes folder and pack number.
        /// </summary>
        private string m_plvl;
        /// <summary>
        /// Visibility seen on the previous OnUpdate, used to catch the frame the card turns
        /// visible; SetLevelNo clears it to force a refresh for the new level.
        /// </summary>
        private bool m_bWasVisible;
        /// <summary>
        /// Whether the mini map is currently shown, compared against
        /// FrontendPuzzleModeScene.m_bShowLevelMap so OnUpdate acts only when that flag changes.
        /// </summary>
        private bool m_bWasShowingMap;

        private void InitializeWidget()
        {
            InitializeWidget(LayoutOrientation.Horizontal);
        }

        /// <summary>
        /// Creates every child widget, applies colours, fonts and images, adds them as children in
        /// this order, which sets their stacking, then lays them out and writes placeholder text.
        /// The label fonts set here are replaced by the app font in the constructor.
        /// </summary>
        private void InitializeWidget(LayoutOrientation orientation)
        {
            PlaceHolder = new ImageBox();
            PlaceHolder.Name = "PlaceHolder";
            LevelScreenShot = new ImageBox();
            LevelScreenShot.Name = "LevelScreenShot";
            LockedOverlay = new Button();
            LockedOverlay.Name = "LockedOverlay";
            LockedStar = new ImageBox();
            LockedStar.Name = "LockedStar";
            LockedStarsRequired = new Label();
            LockedStarsRequired.Name = "LockedStarsRequired";
            LockedText = new Label();
            LockedText.Name = "LockedText";
            LevelFrame = new ImageBox();
            LevelFrame.Name = "LevelFrame";
            Star2 = new ImageBox();
            Star2.Name = "Star2";
            Star3 = new ImageBox();
            Star3.Name = "Star3";
            Star1 = new ImageBox();
            Star1.Name = "Star1";
            PuzzleNumber = new Label();
            PuzzleNumber.Name = "PuzzleNumber";
            MovesStar = new ImageBox();
            MovesStar.Name = "MovesStar";
            MovesLabel = new Label();
            MovesLabel.Name = "MovesLabel";
            TimeStar = new ImageBox();
            TimeStar.Name = "TimeStar";
            TimeLabel = new Label();
            TimeLabel.Name = "TimeLabel";

            // PlaceHolder
            PlaceHolder.Image = new ImageAsset("/Application/assets/LevelPlaceholder.png");

            // LevelScreenShot
            LevelScreenShot.Image = new ImageAsset("/Application/assets/LevelPlaceholder.png");

            // LockedOverlay
            LockedOverlay.TextColor = new UIColor(0f, 0f, 0f, 1f);
            LockedOverlay.TextFont = new UIFont(FontAlias.System, 25, FontStyle.Regular);
            // A white filter at about 75% alpha lets the screenshot show through the lock overlay.
            LockedOverlay.BackgroundFilterColor = new UIColor(1f, 1f, 1f, 0.7490196f);

            // LockedStar
            LockedStar.Image = new ImageAsset("/Application/assets/Level_StarGrey.png");

            // LockedStarsRequired
            LockedStarsRequired.TextColor = new UIColor(1f, 1f, 1f, 1f);
            LockedStarsRequired.Font = new UIFont(FontAlias.System, 36, FontStyle.Bold);
            LockedStarsRequired.LineBreak = LineBreak.Character;
            LockedStarsRequired.HorizontalAlignment = HorizontalAlignment.Center;
            LockedStarsRequired.TextShadow = new TextShadowSettings()
            {
                Color = new UIColor(0f, 0f, 0f, 1f),
                HorizontalOffset = 2f,
                VerticalOffset = 0f,
            };

            // LockedText
            LockedText.TextColor = new UIColor(0.7137255f, 0.7137255f, 0.7137255f, 1f);
            LockedText.Font = new UIFont(FontAlias.System, 30, FontStyle.Bold);
            LockedText.LineBreak = LineBreak.Character;
            LockedText.HorizontalAlignment = HorizontalAlignment.Center;
            LockedText.VerticalAlignment = VerticalAlignment.Bottom;
            LockedText.TextShadow = new TextShadowSettings()
            {
                Color = new UIColor(0f, 0f, 0f, 0.49803922f),
                HorizontalOffset = 2f,
                VerticalOffset = 2f,
            };

            // LevelFrame
            LevelFrame.Image = new ImageAsset("/Application/assets/Level_Frame.png");

            // Star2
            Star2.Image = new ImageAsset("/Application/assets/Level_StarColour.png");

            // Star3
            Star3.Image = new ImageAsset("/Application/assets/Level_StarColour.png");

            // Star1
            Star1.Image = new ImageAsset("/Application/assets/Level_StarColour.png");

            // PuzzleNumber
            PuzzleNumber.TextColor = new UIColor(1f, 1f, 1f, 1f);
            PuzzleNumber.Font = new UIFont(FontAlias.System, 30, FontStyle.Bold);
            PuzzleNumber.LineBreak = LineBreak.Character;
            PuzzleNumber.HorizontalAlignment = HorizontalAlignment.Center;
            PuzzleNumber.TextShadow = new TextShadowSettings()
            {
                Color = new UIColor(0.34901962f, 0.34901962f, 0.34901962f, 0.8f),
                HorizontalOffset = 2f,
                VerticalOffset = 2f,
            };

            // MovesStar
            MovesStar.Image = new ImageAsset("/Application/assets/Level_StarColour.png");

            // MovesLabel
            MovesLabel.TextColor = new UIColor(0.7137255f, 0.7137255f, 0.7137255f, 1f);
            MovesLabel.Font = new UIFont(FontAlias.System, 30, FontStyle.Bold);
            MovesLabel.LineBreak = LineBreak.Character;
            MovesLabel.VerticalAlignment = VerticalAlignment.Bottom;
            MovesLabel.TextShadow = new TextShadowSettings()
            {
                Color = new UIColor(0.2509804f, 0.2509804f, 0.2509804f, 1f),
                HorizontalOffset = 2f,
                VerticalOffset = 2f,
            };

            // TimeStar
            TimeStar.Image = new ImageAsset("/Application/assets/Level_StarColour.png");

            // TimeLabel
            TimeLabel.TextColor = new UIColor(0.7137255f, 0.7137255f, 0.7137255f, 1f);
            TimeLabel.Font = new UIFont(FontAlias.System, 30, FontStyle.Bold);
            TimeLabel.LineBreak = LineBreak.Character;
            TimeLabel.VerticalAlignment = VerticalAlignment.Bottom;
            TimeLabel.TextShadow = new TextShadowSettings()
            {
                Color = new UIColor(0.2509804f, 0.2509804f, 0.2509804f, 1f),
                HorizontalOffset = 2f,
                VerticalOffset = 2f,
            };

            // LevelSelect
            this.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0f);
            // Fully transparent background; Clip stops children placed beyond the panel edges,
            // such as the stars at x 745 in the 360-wide vertical layout, from drawing outside it.
            this.Clip = true;
            this.AddChildLast(PlaceHolder);
            this.AddChildLast(LevelScreenShot);
            this.AddChildLast(LockedOverlay);
            this.AddChildLast(LockedStar);
            this.AddChildLast(LockedStarsRequired);
            this.AddChildLast(LockedText);
            this.AddChildLast(LevelFrame);
            this.AddChildLast(Star2);
            this.AddChildLast(Star3);
            this.AddChildLast(Star1);
            this.AddChildLast(PuzzleNumber);
            this.AddChildLast(MovesStar);
            this.AddChildLast(MovesLabel);
            this.AddChildLast(TimeStar);
            this.AddChildLast(TimeLabel);

            SetWidgetLayout(orientation);

            UpdateLanguage();
        }

        /// <summary>
        /// Sets the panel size and each child's position for the given orientation; Vertical gets a
        /// 360x634 panel and every other value falls to the 960x544 landscape layout. Every child
        /// is made visible here, so calling this after OnUpdate has hidden lock or map widgets
        /// shows them again until the next refresh.
        /// </summary>
        public void SetWidgetLayout(LayoutOrientation orientation)
        {
            switch (orientation)
            {
            case LayoutOrientation.Vertical:
                this.SetSize(360, 634);
                this.Anchors = Anchors.None;

                PlaceHolder.SetPosition(-65, 104);
                PlaceHolder.SetSize(200, 200);
                PlaceHolder.Anchors = Anchors.None;
                PlaceHolder.Visible = true;

                LevelScreenShot.SetPosition(-65, 104);
                LevelScreenShot.SetSize(200, 200);
                LevelScreenShot.Anchors = Anchors.None;
                LevelScreenShot.Visible = true;

                LockedOverlay.SetPosition(159, 181);
                LockedOverlay.SetSize(214, 56);
                LockedOverlay.Anchors = Anchors.None;
                LockedOverlay.Visible = true;

                LockedStar.SetPosition(745, 42);
                LockedStar.SetSize(200, 200);
                LockedStar.Anchors = Anchors.None;
                LockedStar.Visible = true;

                LockedStarsRequired.SetPosition(321, 255);
                LockedStarsRequired.SetSize(214, 36);
                LockedStarsRequired.Anchors = Anchors.None;
                LockedStarsRequired.Visible = true;

                LockedText.SetPosition(321, 255);
                LockedText.SetSize(214, 36);
                LockedText.Anchors = Anchors.None;
                LockedText.Visible = true;

                LevelFrame.SetPosition(10, -29);
                LevelFrame.SetSize(200, 200);
                LevelFrame.Anchors = Anchors.None;
                LevelFrame.Visible = true;

                Star2.SetPosition(745, 42);
                Star2.SetSize(200, 200);
                Star2.Anchors = Anchors.None;
                Star2.Visible = true;

                Star3.SetPosition(745, 42);
                Star3.SetSize(200, 200);
                Star3.Anchors = Anchors.None;
                Star3.Visible = true;

                Star1.SetPosition(745, 42);
                Star1.SetSize(200, 200);
                Star1.Anchors = Anchors.None;
                Star1.Visible = true;

                PuzzleNumber.SetPosition(360, 13);
                PuzzleNumber.SetSize(214, 36);
                PuzzleNumber.Anchors = Anchors.None;
                PuzzleNumber.Visible = true;

                MovesStar.SetPosition(745, 42);
                MovesStar.SetSize(200, 200);
                MovesStar.Anchors = Anchors.None;
                MovesStar.Visible = true;

                MovesLabel.SetPosition(321, 255);
                MovesLabel.SetSize(214, 36);
                MovesLabel.Anchors = Anchors.None;
                MovesLabel.Visible = true;

                TimeStar.SetPosition(745, 42);
                TimeStar.SetSize(200, 200);
                TimeStar.Anchors = Anchors.None;
                TimeStar.Visible = true;

                TimeLabel.SetPosition(321, 255);
                TimeLabel.SetSize(214, 36);
                TimeLabel.Anchors = Anchors.None;
                TimeLabel.Visible = true;

                break;

            default:
                this.SetSize(960, 544);
                this.Anchors = Anchors.None;

                PlaceHolder.SetPosition(163, 92);
                PlaceHolder.SetSize(634, 360);
                PlaceHolder.Anchors = Anchors.None;
                PlaceHolder.Visible = true;

                LevelScreenShot.SetPosition(162, 92);
                LevelScreenShot.SetSize(634, 360);
                LevelScreenShot.Anchors = Anchors.None;
                LevelScreenShot.Visible = true;

                LockedOverlay.SetPosition(163, 92);
                LockedOverlay.SetSize(634, 360);
                LockedOverlay.Anchors = Anchors.None;
                LockedOverlay.Visible = true;

                // The 128-pixel lock star is centred on the 634x360 screenshot area: 416 + 64 =
                // 163 + 317 = 480 across and 208 + 64 = 92 + 180 = 272 down.
                LockedStar.SetPosition(416, 208);
                LockedStar.SetSize(128, 128);
                LockedStar.Anchors = Anchors.None;
                LockedStar.Visible = true;

                LockedStarsRequired.SetPosition(438, 249);
                LockedStarsRequired.SetSize(83, 59);
                LockedStarsRequired.Anchors = Anchors.None;
                LockedStarsRequired.Visible = true;

                LockedText.SetPosition(179, 302);
                LockedText.SetSize(602, 123);
                LockedText.Anchors = Anchors.None;
                LockedText.Visible = true;

                LevelFrame.SetPosition(131, 52);
                LevelFrame.SetSize(696, 440);
                LevelFrame.Anchors = Anchors.None;
                LevelFrame.Visible = true;

                Star2.SetPosition(669, 7);
                Star2.SetSize(128, 128);
                Star2.Anchors = Anchors.None;
                Star2.Visible = true;

                Star3.SetPosition(754, 92);
                Star3.SetSize(128, 128);
                Star3.Anchors = Anchors.None;
                Star3.Visible = true;

                Star1.SetPosition(731, 30);
                Star1.SetSize(128, 128);
                Star1.Anchors = Anchors.None;
                Star1.Visible = true;

                PuzzleNumber.SetPosition(356, 14);
                PuzzleNumber.SetSize(247, 36);
                PuzzleNumber.Anchors = Anchors.None;
                PuzzleNumber.Visible = true;

                MovesStar.SetPosition(189, 377);
                MovesStar.SetSize(53, 53);
                MovesStar.Anchors = Anchors.None;
                MovesStar.Visible = true;

                MovesLabel.SetPosition(246, 312);
                MovesLabel.SetSize(227, 113);
                MovesLabel.Anchors = Anchors.None;
                MovesLabel.Visible = true;

                TimeStar.SetPosition(494, 378);
                TimeStar.SetSize(53, 53);
                TimeStar.Anchors = Anchors.None;
                TimeStar.Visible = true;

                TimeLabel.SetPosition(551, 312);
                TimeLabel.SetSize(227, 113);
                TimeLabel.Anchors = Anchors.None;
                TimeLabel.Visible = true;

                break;
            }
            _currentLayoutOrientation = orientation;
        }

        /// <summary>
        /// Writes fixed placeholder strings; SetLevelNo and OnUpdate later replace PuzzleNumber,
        /// LockedStarsRequired and LockedText, and MovesLabel and TimeLabel once the map is shown.
        /// </summary>
        public void UpdateLanguage()
        {
            LockedStarsRequired.Text = "10";

            LockedText.Text = "Locked!";

            PuzzleNumber.Text = "Puzzle 1";

            MovesLabel.Text = "Moves:";

            TimeLabel.Text = "Time:";
        }

        /// <summary>
        /// Hides the five lock and label widgets as the starting state for StartDefaultEffect; both
        /// orientations act on the same widgets.
        /// </summary>
        public void InitializeDefaultEffect()
        {
            switch (_currentLayoutOrientation)
            {
            case LayoutOrientation.Vertical:
                LockedStar.Visible = false;
                LockedStarsRequired.Visible = false;
                LockedText.Visible = false;
                MovesLabel.Visible = false;
                TimeLabel.Visible = false;
                break;

            default:
                LockedStar.Visible = false;
                LockedStarsRequired.Visible = false;
                LockedText.Visible = false;
                MovesLabel.Visible = false;
                TimeLabel.Visible = false;
                break;
            }
        }

        /// <summary>
        /// Starts a fade-in on the same five widgets InitializeDefaultEffect hid; each effect
        /// object is started and not kept.
        /// </summary>
        public void StartDefaultEffect()
        {
            switch (_currentLayoutOrientation)
            {
            case LayoutOrientation.Vertical:
                new FadeInEffect()
                {
                    Widget = LockedStar,
                }.Start();
                new FadeInEffect()
                {
                    Widget = LockedStarsRequired,
                }.Start();
                new FadeInEffect()
                {
                    Widget = LockedText,
                }.Start();
                new FadeInEffect()
                {
                    Widget = MovesLabel,
                }.Start();
                new FadeInEffect()
                {
                    Widget = TimeLabel,
                }.Start();
                break;

            default:
                new FadeInEffect()
                {
                    Widget = LockedStar,
                }.Start();
                new FadeInEffect()
                {
                    Widget = LockedStarsRequired,
                }.Start();
                new FadeInEffect()
                {
                    Widget = LockedText,
                }.Start();
                new FadeInEffect()
                {
                    Widget = MovesLabel,
                }.Start();
                new FadeInEffect()
                {
                    Widget = TimeLabel,
                }.Start();
                break;
            }
        }

		/// <summary>
		/// Hashes a name to the 32-bit key used for map tiles: starting from 0, each character
		/// multiplies the running value by 16777619 (1 + 2 + 16 + 128 + 256 + 2^24, the 32-bit FNV
		/// prime) with wraparound, then XORs in the character's low byte. An empty string gives 0,
		/// the value LoadData treats as an empty cell. Example: "A" gives 65; "AB" gives 65 *
		/// 16777619 = 1090545235, XOR 66 = 1090545169.
		/// </summary>
		public static UInt32 MoaiHash( string str )
		{
			UInt32 nHash = 0;
			for ( int i = 0; i < str.Length; i++ )
			{
				// The cast keeps only the low 8 bits, so characters above 255 hash the same as
				// their low byte.
				byte c = (byte)str[i];
				nHash += (nHash << 1) + (nHash << 4) + (nHash << 7) + (nHash << 8) + (nHash << 24);
				nHash ^= c;
			}
			return nHash;
		}
		
		public int GetLevelNo()
		{
			return nLevelNumber;
		}
		
		/// <summary>
		/// Releases the current screenshot and map and hides the screenshot widget, so OnUpdate
		/// shows nothing until LoadScreenShot assigns a new asset; LoadScreenShot calls this first.
		/// </summary>
		public void Clean()
		{
			if ( m_pLevelScreenShot != null )
			{
				m_pLevelScreenShot.UnloadFromCache();
				m_pLevelScreenShot = null;
			}
			LevelScreenShot.Image = null;
			LevelScreenShot.Visible = false;
			
			if ( m_pPuzzleMap != null )
			{
				m_pPuzzleMap.Dispose();
				m_pPuzzleMap = null;
			}
			// Reset so a newly created map is shown on its first loaded frame if the show-map flag
			// is already set.
			m_bWasShowingMap = false;
		}
		
		/// <summary>
		/// Declared with new, so it hides Panel.Dispose and runs only when called through a
		/// LevelSelect reference; it releases the screenshot and map, unhooks the tap handler and
		/// disposes each child before the panel itself.
		/// </summary>
		public new void Dispose()
		{
			if ( m_pLevelScreenShot != null )
			{
				m_pLevelScreenShot.UnloadFromCache();
				m_pLevelScreenShot = null;
			}
			LevelScreenShot.Image = null;
			
			if ( m_pPuzzleMap != null )
			{
				m_pPuzzleMap.Dispose();
				m_pPuzzleMap = null;
			}
			
			LevelFrame.RemoveGestureDetector( m_pTap );
			// A new delegate over the same method and target compares equal, so this removes the
			// handler added in the constructor.
			m_pTap.TapDetected -= new EventHandler<TapEventArgs>(loadLevelButtonPressed);
			m_pTap = null;
			
			LevelScreenShot.Dispose();
			LockedOverlay.Dispose();
			LockedStar.Dispose();
			LockedStarsRequired.Dispose();
			LockedText.Dispose();
			LevelFrame.Dispose();
			Star2.Dispose();
			Star3.Dispose();
			Star1.Dispose();
			PuzzleNumber.Dispose();
			MovesStar.Dispose();
			MovesLabel.Dispose();
			TimeStar.Dispose();
			TimeLabel.Dispose();
			
			LevelScreenShot = null;
			LockedOverlay = null;
			LockedStar = null;
			LockedStarsRequired = null;
			LockedText = null;
			LevelFrame = null;
			Star2 = null;
			Star3 = null;
			Star1 = null;
			PuzzleNumber = null;
			MovesStar = null;
			MovesLabel = null;
			TimeStar = null;
			TimeLabel = null;
			
			base.Dispose();
		}
		
		~LevelSelect()
		{
		}
		
		/// <summary>
		/// Builds the widgets, swaps the label fonts for the app font, hooks the tap detector onto
		/// LevelFrame, and starts with the screenshot hidden and all stars grey; SetLevelNo and
		/// LoadScreenShot must follow before the card shows a level.
		/// </summary>
		public LevelSelect ()
		{
			this.InitializeWidget ();
			
				LockedStarsRequired.Font = AppMain.GetUIFont();
				LockedText.Font = AppMain.GetUIFont();
				PuzzleNumber.Font = AppMain.GetUIFont();
				MovesLabel.Font = AppMain.GetUIFont();
				TimeLabel.Font = AppMain.GetUIFont();
			
			m_pTap = new TapGestureDetector();
            m_pTap.TapDetected += new EventHandler<TapEventArgs>(loadLevelButtonPressed);
			LevelFrame.AddGestureDetector( m_pTap );
			
			LevelScreenShot.Visible = false;
			LevelScreenShot.Image = null;
			
			Star3.Image = s_StarGrey;
			Star2.Image = s_StarGrey;
			Star1.Image = s_StarGrey;
			
			m_bWasVisible = false;
			m_bWasShowingMap = false;
			
			// Keeps the lock overlay out of focus navigation.
			LockedOverlay.Focusable = false;
		}
		
		/// <summary>
		/// True once the screenshot asset is ready and the map view reports loaded; polling it also
		/// makes the map build its sprites, because PuzzleMapView.HasLoaded calls Init. Returns
		/// false until OnUpdate has created the map.
		/// </summary>
		public bool HasLoaded()
		{
			bool bReturn = false;
			if ( m_pLevelScreenShot != null && m_pLevelScreenShot.Ready )
			{
				m_pLevelScreenShot.getTexture();
				bReturn = true;
			}
			return bReturn && m_pPuzzleMap != null && m_pPuzzleMap.HasLoaded();
		}
		
		/// <summary>
		/// Starts loading the screenshot for the current level; Clean runs first so the old asset
		/// and map are released. OnUpdate shows the asset once its Ready flag is set. Call after
		/// SetLevelNo, which sets nLevelNumber.
		/// </summary>
		public void LoadScreenShot()
		{
			Clean();
			uint nPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			// Screenshots are numbered from 1 across all packs with 50 levels per pack; level
			// index 3 in pack 2 loads telvilin_104.png.
			uint nLevel = ((uint)nLevelNumber+1) + (nPack * 50);
			// ToString("000") pads to three digits, so 5 becomes 005; values above 999 simply get
			// more digits.
			string filename = "/Application/assets/screenshots/telvilin_" + nLevel.ToString( "000" ) + ".png";
			// A failed load is swallowed, leaving m_pLevelScreenShot null, so OnUpdate never shows
			// a picture or creates a map and HasLoaded stays false.
			try
			{
				LevelScreenShot.Visible = false;
				m_pLevelScreenShot = new ImageAsset( filename, true );
			}
			catch {}
		}
		
		/// <summary>
		/// Per-frame polling in three stages: show the screenshot and create the map once the
		/// picture is ready, toggle the map when the global show-map flag changes, and recompute
		/// lock, stars and text when the card becomes visible. Any change sets bRefresh, and the
		/// block at the end applies the final widget visibility for the combined lock and map
		/// state.
		/// </summary>
		protected override void OnUpdate( float elapsedTime )
		{
			base.OnUpdate( elapsedTime );
			
			bool bRefresh = false;
			
			// Screenshot is ready: show it and start building the map
			if ( m_pLevelScreenShot != null && m_pLevelScreenShot.Ready && !LevelScreenShot.Visible )
			{
				LevelScreenShot.Image = m_pLevelScreenShot;
				LevelScreenShot.Visible = true;
				
				// The !LevelScreenShot.Visible test makes this run once per loaded screenshot,
				// since Clean hides the widget again. The map origin is the screenshot centre; in
				// the landscape layout that is 162 + 634/2 = 479 across and 92 + 360/2 = 272 down.
				m_pPuzzleMap = new PuzzleMapView( m_plvl, 0 );
				m_pPuzzleMap.X = LevelScreenShot.X + LevelScreenShot.Width / 2.0f;
				m_pPuzzleMap.Y = LevelScreenShot.Y + LevelScreenShot.Height / 2.0f;
				// Stays hidden until its data has loaded and the show-map flag is set.
				m_pPuzzleMap.Visible = false;
				AddChildBefore( LevelFrame, m_pPuzzleMap );
			}
			
			// Map visibility changes only when the global flag differs from m_bWasShowingMap, and
			// only after the map data has loaded; a flag set earlier takes effect on the first
			// frame the map reports loaded. Calling HasLoaded here also builds the sprites once.
			if ( m_pPuzzleMap != null && m_pPuzzleMap.HasLoaded() )
			{
				if ( FrontendPuzzleModeScene.m_bShowLevelMap && !m_bWasShowingMap )
				{
					m_pPuzzleMap.Visible = true;
					bRefresh = true;
					m_bWasShowingMap = true;
				}
				else if ( !FrontendPuzzleModeScene.m_bShowLevelMap && m_bWasShowingMap )
				{
					m_pPuzzleMap.Visible = false;
					bRefresh = true;
					m_bWasShowingMap = false;
				}
			}
			
			// Edge detection on Visible: only the frame the card turns visible recomputes its
			// state, while hiding just resets the flag.
			if ( !Visible && m_bWasVisible )
			{
				m_bWasVisible = false;
			}
			else if ( Visible && !m_bWasVisible )
			{
				m_bWasVisible = true;
				bRefresh = true;
				
				uint nTotalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
				// One star is needed per five levels, rounded down by integer division: level
				// index 12 needs 10 stars, and indices 0 to 4 need none.
				uint nStarsRequired = (uint)(nLevelNumber / 5 * 5);
				bool bLocked = nStarsRequired > nTotalStars;
				
				LockedOverlay.Visible = bLocked;
				LockedStar.Visible = bLocked;
				LockedStarsRequired.Visible = bLocked;
				
				LockedText.Text = UIStringTable.Get( UIStringID.RESID56 );
				
				uint nStars = 0;
				// Three independent checks give up to three stars: a fewest-moves value whose int
				// cast is not negative, a time grade of 0 and a moves grade of 0.
				if ( (int)CPuzzleModeManager.g_PuzzleModeManager.GetLevelFewestMoves( (uint)nPuzzleNumber ) >= 0 )
				{
					nStars++;
				}
				if ( CPuzzleModeManager.g_PuzzleModeManager.GetLevelTimeGrade( (uint)nPuzzleNumber, -1.0f ) == 0 )
				{
					nStars++;
				}
				if ( CPuzzleModeManager.g_PuzzleModeManager.GetLevelMovesGrade( (uint)nPuzzleNumber, uint.MaxValue ) == 0 )
				{
					nStars++;
				}
				
				if ( !bLocked )
				{
					if ( nStars == 0 )
					{
						LockedText.Text = UIStringTable.Get( UIStringID.RESID55 );
					}
					else
					{
						string strMoves = UIStringTable.Get( UIStringID.RESID53 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelFewestMoves( (uint)nPuzzleNumber );
						string strTime = UIStringTable.Get( UIStringID.RESID54 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelFastestTime( (uint)nPuzzleNumber ).ToString( "F2" ) + "s";
						LockedText.Text = strMoves + "\n" + strTime;
					}
				}
				
				// Stars fill from Star1 upward: with 2 stars, Star1 and Star2 are coloured and
				// Star3 is grey.
				Star3.Image = nStars >= 3 ? s_StarColour : s_StarGrey;
				Star2.Image = nStars >= 2 ? s_StarColour : s_StarGrey;
				Star1.Image = nStars >= 1 ? s_StarColour : s_StarGrey;
				
				Star1.Visible = !bLocked;
				Star2.Visible = !bLocked;
				Star3.Visible = !bLocked;
			}
			
			// Repeats the lock and star computation with the map flag included; because the
			// visibility edge above also sets bRefresh, this block sets the widgets last whenever
			// state changes.
			if ( bRefresh )
			{
				uint nTotalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
				uint nStarsRequired = (uint)(nLevelNumber / 5 * 5);
				bool bLocked = nStarsRequired > nTotalStars;
				bool bShowMap = FrontendPuzzleModeScene.m_bShowLevelMap;
				
				// Locked or map shown keeps the overlay; the lock star and count appear only when
				// locked with the map hidden; LockedText and the map labels are never shown
				// together.
				LockedOverlay.Visible = bLocked || bShowMap;
				LockedStar.Visible = bLocked && !bShowMap;
				LockedStarsRequired.Visible = bLocked && !bShowMap;
				LockedText.Visible = !bShowMap;
				MovesStar.Visible = bShowMap;
				TimeStar.Visible = bShowMap;
				MovesLabel.Visible = bShowMap;
				TimeLabel.Visible = bShowMap;
				
				LockedText.Text = UIStringTable.Get( UIStringID.RESID56 );
				
				uint nStars = 0;
				if ( (int)CPuzzleModeManager.g_PuzzleModeManager.GetLevelFewestMoves( (uint)nPuzzleNumber ) >= 0 )
				{
					nStars++;
				}
				if ( CPuzzleModeManager.g_PuzzleModeManager.GetLevelTimeGrade( (uint)nPuzzleNumber, -1.0f ) == 0 )
				{
					nStars++;
				}
				if ( CPuzzleModeManager.g_PuzzleModeManager.GetLevelMovesGrade( (uint)nPuzzleNumber, uint.MaxValue ) == 0 )
				{
					nStars++;
				}
				
				// With the map shown, the labels show the level's move and time targets; otherwise
				// an unlocked level shows the RESID55 text when no star is earned or its best
				// moves and time, and a locked level keeps RESID56.
				if ( bShowMap )
				{
					MovesLabel.Text = UIStringTable.Get( UIStringID.RESID45 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelMovesTarget( (uint)nPuzzleNumber, 0 );
					TimeLabel.Text = UIStringTable.Get( UIStringID.RESID46 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelTimeTarget( (uint)nPuzzleNumber, 0 ) + "s";
				}
				else if ( !bLocked )
				{
					if ( nStars == 0 )
					{
						LockedText.Text = UIStringTable.Get( UIStringID.RESID55 );
					}
					else
					{
						string strMoves = UIStringTable.Get( UIStringID.RESID53 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelFewestMoves( (uint)nPuzzleNumber );
						// F2 formats the fastest time with two decimals, so 12.5 becomes 12.50s.
						string strTime = UIStringTable.Get( UIStringID.RESID54 ) + ": " + CPuzzleModeManager.g_PuzzleModeManager.GetLevelFastestTime( (uint)nPuzzleNumber ).ToString( "F2" ) + "s";
						LockedText.Text = strMoves + "\n" + strTime;
					}
				}
				
				Star3.Image = nStars >= 3 ? s_StarColour : s_StarGrey;
				Star2.Image = nStars >= 2 ? s_StarColour : s_StarGrey;
				Star1.Image = nStars >= 1 ? s_StarColour : s_StarGrey;
				
				Star1.Visible = !bLocked;
				Star2.Visible = !bLocked;
				Star3.Visible = !bLocked;
			}
		}
		
		/// <summary>
		/// Points the card at level nLevel of the selected pack: sets the title and required-stars
		/// text, computes the cross-pack puzzle number, selects that puzzle's levels-set file in
		/// the shared resource manager and reads its level name to derive m_plvl. Clearing
		/// m_bWasVisible makes the next visible OnUpdate refresh stars and lock state for the new
		/// level.
		/// </summary>
		public void SetLevelNo( int nLevel )
		{
			nLevelNumber = nLevel;
			// The title shows a 1-based number, so index 0 is shown as 1.
			PuzzleNumber.Text = UIStringTable.Get( UIStringID.RESID52 ) + " " + (nLevel + 1).ToString();
			LockedStarsRequired.Text = (nLevel / 5 * 5).ToString();
			
			uint nPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
			// Packs hold 50 levels: index 3 in pack 2 is puzzle 103.
			nPuzzleNumber = nLevelNumber + (int)nPack * 50;
			
			// Switches the shared resource manager to the levels set holding this puzzle, so the
			// block fetched below comes from that set.
			CResourceManager.g_ResourceManager.SetLevelsSetFilename( CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetName( (uint)nPuzzleNumber ) );
			uint nSetIndex = CPuzzleModeManager.g_PuzzleModeManager.GetLevelsSetIndex( (uint)nPuzzleNumber );
			CGameManager.g_GameManager.m_nLevelsSetIndex = uint.MaxValue;
			
			SLevelsSetResourceNew pLevelsSet = (SLevelsSetResourceNew)CResourceManager.g_ResourceManager.GetResourceBlock( EResourcesBlockID.ERES_LEVELS_SET, true );
			// nSetIndex is the puzzle's position within that set's level list.
			string strLevel = pLevelsSet.apLevels[nSetIndex];
			// string.Replace is case-sensitive, so only an upper-case .LVL extension is changed.
			m_plvl = strLevel.Replace( ".LVL", ".PLVL" );
			
			m_bWasVisible = false;
		}
		
		/// <summary>
		/// Tap handler on LevelFrame: re-checks the same one-star-per-five-levels threshold used in
		/// OnUpdate and passes the pack-relative index, not nPuzzleNumber, to the front-end state;
		/// taps on a locked level do nothing.
		/// </summary>
		private void loadLevelButtonPressed( object sender, TapEventArgs e )
		{
			uint nTotalStars = CPuzzleModeManager.g_PuzzleModeManager.GetTotalStarCount();
			uint nStarsRequired = (uint)(nLevelNumber / 5 * 5);
			if ( !(nStarsRequired > nTotalStars) )
			{
				CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.loadLevelButtonPressed( (uint)nLevelNumber );
			}
		}
		
		/// <summary>
		/// Screenshot asset being loaded or shown; null when none is loaded or the load threw.
		/// </summary>
		private ImageAsset m_pLevelScreenShot = null;
		
        /// <summary>
        /// Shared tile art for every map view: per-name tile images keyed by MoaiHash and four
        /// floor styles with two checkerboard variants each. Dispose releases every image and
        /// leaves both lists null, after which GetItem and GetFloor cannot be used.
        /// </summary>
        public class PuzzleMapData : IDisposable
        {
            // Image data + hash name
            public class PuzzleMapItem : IDisposable
            {
                /// <summary>
                /// MoaiHash of the tile name, compared with the hashes read from map files.
                /// </summary>
                public UInt32 m_nHash;
                public ImageAsset m_image;
                public PuzzleMapItem( UInt32 nHash, ImageAsset image )
                {
                    m_nHash = nHash;
                    m_image = image;
                }
                public void Dispose()
                {
                    m_image.Dispose();
                    m_image = null;
                }
            }
			/// <summary>
			/// One floor style with two images, the base file and the file with a 2 suffix, indexed
			/// 0 and 1 by tile parity.
			/// </summary>
			public class FloorImage
			{
				public ImageAsset[] m_aImage;
				public FloorImage( string image )
				{
					m_aImage = new ImageAsset[2];
					m_aImage[0] = new ImageAsset( "/Application/assets/puzzlemap/" + image + ".png", false );
					m_aImage[1] = new ImageAsset( "/Application/assets/puzzlemap/" + image + "2.png", false );
				}
			}
			
            public List<PuzzleMapItem> m_MapItemImage;
			public List<FloorImage> m_MapBackgroundImage;
			
            public PuzzleMapData()
            {
                m_MapItemImage = new List<PuzzleMapItem>();
				m_MapBackgroundImage = new List<FloorImage>();
				
				// Add order fixes the map-type index used by GetFloor: 0 Floor, 1 Boat, 2 Docks, 3
				// OilRig.
				m_MapBackgroundImage.Add( new FloorImage( "FE_Map_Floor" ) );
				m_MapBackgroundImage.Add( new FloorImage( "FE_Map_Floor_Boat" ) );
				m_MapBackgroundImage.Add( new FloorImage( "FE_Map_Floor_Docks" ) );
				m_MapBackgroundImage.Add( new FloorImage( "FE_Map_Floor_OilRig" ) );
				
                // Several names share one file, such as the pipe props all using
                // FE_Map_StoneBlock, but each AddItem call creates its own ImageAsset object.
                AddItem( "BLOCK_DYNAMITE",      "FE_Map_DynamiteBlock" );
                AddItem( "BLOCK_ICE",           "FE_Map_IceBlock" );
                AddItem( "BLOCK_METAL",         "FE_Map_MetalBlock2" );
                AddItem( "BLOCK_SNOW",          "FE_Map_SnowBlock" );
                AddItem( "BLOCK_STONE",         "FE_Map_StoneBlock" );
                AddItem( "BLOCK_STONECRACKED",  "FE_Map_StoneBlockCracked" );
                AddItem( "BLOCK_SWITCHBEAR",    "FE_Map_FootSwitch" );
                AddItem( "BLOCK_SWITCHBLOCK",   "FE_Map_BlockSwitch" );
                AddItem( "BLOCK_SWITCHCLOCK",   "FE_Map_TimedSwitch" );
                AddItem( "BLOCK_SWITCHTOGGLE",  "FE_Map_ToggleSwitch" );
                AddItem( "MARKER_EXIT",         "FE_Map_Exit" );
                AddItem( "BLOCK_DEEPSNOW",      "FE_Map_SnowBlock" );
                AddItem( "MARKER_WALL",         "FE_Map_StoneBlock" );
                AddItem( "MARKER_WATER",        "FE_Map_Water" );
                AddItem( "MARKER_EDGE",         "FE_Map_Water" );
                AddItem( "MARKER_BRIDGE",       "FE_Map_Water_Bridge" );
                AddItem( "CHR_BEAR_PA",         "FE_Map_Bear" );
                AddItem( "BLOCK_DOOR",          "FE_Map_Door" );
                AddItem( "BLOCK_OILCAN_ROLL",   "FE_Map_Barrel" );
                AddItem( "MARKER_DEATH",        "FE_Map_Hole" );
                AddItem( "PROP_OILPIPE2x1",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPE3x1",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPE5x1",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPE_8x1",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPE_CORNER",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPEL_6x3",     "FE_Map_StoneBlock" );
                AddItem( "PROP_OILPIPE_ZBEND3x3",     "FE_Map_StoneBlock" );
                AddItem( "BLOCK_METAL_ON", "FE_Map_MetalBlock_On" );
            }
            public void AddItem( string strName, string filename )
            {
                // If a hash were added twice, only the first entry would be found, because GetItem
                // stops at the first match.
                m_MapItemImage.Add( new PuzzleMapItem( MoaiHash( strName ), new ImageAsset( "/Application/assets/puzzlemap/" + filename + ".png", false ) ) );
            }

			public void Dispose()
			{
                foreach( PuzzleMapItem item in m_MapItemImage )
                {
                    item.Dispose();
                }
				m_MapItemImage.Clear();
                m_MapItemImage = null;

                foreach( FloorImage floor in m_MapBackgroundImage )
                {
                    floor.m_aImage[0].Dispose();
                    floor.m_aImage[0] = null;
                    floor.m_aImage[1].Dispose();
                    floor.m_aImage[1] = null;
                }
                m_MapBackgroundImage.Clear();
                m_MapBackgroundImage = null;
			}

            // Return the floor by number
			public ImageAsset GetFloor( UInt32 nItem, UInt32 nFloorTile )
            {
				// No bounds check: nItem must be 0 to 3 and nFloorTile 0 or 1.
				return m_MapBackgroundImage[(int)nItem].m_aImage[ (int)nFloorTile ];
			}

            // Return the image by hash
            public ImageAsset GetItem( UInt32 nHash )
            {
                // Linear search in AddItem order; an unknown hash yields null, which LoadData
                // still groups as a sprite entry with no image.
                foreach( PuzzleMapItem item in m_MapItemImage )
                {
                    if ( item.m_nHash == nHash )
                    {
                        return item.m_image;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Created when LevelSelect's static fields initialise and shared by every card and map
        /// view.
        /// </summary>
        public static PuzzleMapData m_PuzzleMapData = new PuzzleMapData();

		/// <summary>
		/// Star images shared across cards; Star1 to Star3 are switched between these two.
		/// </summary>
		private static ImageAsset s_StarColour = new ImageAsset( "/Application/assets/Level_StarColour.png" );
		private static ImageAsset s_StarGrey = new ImageAsset( "/Application/assets/Level_StarGrey.png" );
		
        /// <summary>
        /// Mini map of a level's tiles drawn as sprites around the widget's origin. The constructor
        /// queues LoadData on the thread pool; LoadData fills m_sSpriteDetail and sets m_bLoaded;
        /// HasLoaded, polled from OnUpdate, then calls Init, which builds the UISprites and clears
        /// m_sSpriteDetail so it runs once.
        /// </summary>
        public class PuzzleMapView : Widget
        {
            /// <summary>
            /// One UISprite per distinct tile image, each holding one unit per cell that uses the
            /// image.
            /// </summary>
            private UISprite[] m_sSprite;

            private string m_filename;

			/// <summary>
			/// Floor style index passed to GetFloor.
			/// </summary>
			private UInt32 m_nMapType;

			/// <summary>
			/// Set when loading ends, whether it succeeded, threw or found no file; a view with no
			/// file or a failed read has no sprites.
			/// </summary>
			private bool m_bLoaded = false;

            // List of where all of the images are to render for this map
            public class SpritePos
            {
                public UInt32 x;
                public UInt32 y;
                public SpritePos( UInt32 nx, UInt32 ny )
                {
                    x = nx;
                    y = ny;
                }
            }

            // The image used for the sprite, and how many times it appears in the map
            public class SpriteDetails
            {
                /// <summary>
                /// Number of cells using pTexture; it always equals aPos.Count because both grow
                /// together.
                /// </summary>
                public UInt32 nCount;
                public List<SpritePos> aPos;
                public ImageAsset pTexture;
                public SpriteDetails()
                {
                    aPos = new List<SpritePos>();
                }
            }

            // 64 is enough to handle each possible tile being unique, +1
            private SpriteDetails[] m_sSpriteDetail;
            /// <summary>
            /// Distinct images found by LoadData; set only after the grid pass finishes.
            /// </summary>
            private int m_nNumSprites = 0;
            /// <summary>
            /// Map size in cells, read from the file header.
            /// </summary>
            private uint m_nWidth;
            private uint m_nHeight;

			/// <summary>
			/// Reports load completion and, on the first call after loading, builds the sprites
			/// through Init; later calls skip Init because Init nulls m_sSpriteDetail.
			/// </summary>
			public bool HasLoaded()
			{
				if ( m_bLoaded && m_sSpriteDetail != null)
				{
					Init();
				}
				return m_bLoaded;
			}

			private static void asyncLoad( object state )
			{
				(state as PuzzleMapView).LoadData();
			}
			
            /// <summary>
            /// Resolves the map path under the selected pack's scenes folder; a missing file marks
            /// the view loaded at once with no tiles, otherwise reading starts on a thread-pool
            /// thread.
            /// </summary>
            public PuzzleMapView( string filename, UInt32 nMapType )
			{
	            m_nNumSprites = 0;
				uint nPack = CStateNewFrontEndPuzzleMode.g_cStateCStateNewFrontEndPuzzleMode.GetSelectedPack();
				m_filename = "/Application/assets/scenes/" + nPack.ToString() + "/" + filename;
				if ( File.Exists( m_filename ) )
				{
					m_nMapType = nMapType;

					// Load all plvl's in a background thread to avoid glitching
					ThreadPool.QueueUserWorkItem( asyncLoad, this );
				}
				else
				{
					m_bLoaded = true;
				}
			}
			
			/// <summary>
			/// Reads the binary map: three UInt32 header values (width, height, item count)
			/// followed by count records of hash, x and y. Items are merged into one hash per cell,
			/// then cells are grouped by image into m_sSpriteDetail.
			/// </summary>
			private void LoadData()
			{
				try
				{
					// Hashes for the switch and metal-block merge rule below.
					UInt32 nSwitchBear = MoaiHash( "BLOCK_SWITCHBEAR" );
					UInt32 nSwitchBlock = MoaiHash( "BLOCK_SWITCHBLOCK" );
					UInt32 nSwitchClock = MoaiHash( "BLOCK_SWITCHCLOCK" );
					UInt32 nSwitchToggle = MoaiHash( "BLOCK_SWITCHTOGGLE" );
					UInt32 nMetal = MoaiHash( "BLOCK_METAL" );
	                UInt32 nMetalOn = MoaiHash( "BLOCK_METAL_ON" );

					BinaryReader reader = new BinaryReader(File.OpenRead(m_filename));
					m_nWidth = reader.ReadUInt32();
					m_nHeight = reader.ReadUInt32();
					UInt32 max = reader.ReadUInt32();

					UInt32[,] pMap = new UInt32[m_nWidth, m_nHeight];

					for ( UInt32 i = 0; i < max; i++ )
					{
						UInt32 nMapItem   = reader.ReadUInt32();
						UInt32 x = reader.ReadUInt32();
						// Rows are flipped so file row 0 becomes the last row: with height 8, file
						// y 0 is stored as 7.
						UInt32 y = m_nHeight-1 - reader.ReadUInt32();

						// A metal block and any switch on the same cell, in either order, become
						// the lit metal block; otherwise the first item written to a cell wins and
						// later ones are dropped.
						if ( pMap[x,y] == nMetal && ( nMapItem == nSwitchBear || nMapItem == nSwitchBlock || nMapItem == nSwitchClock || nMapItem == nSwitchToggle ) )
						{
							pMap[x,y] = nMetalOn;
						}
						else if ( nMapItem == nMetal && ( pMap[x,y] == nSwitchBear || pMap[x,y] == nSwitchBlock || pMap[x,y] == nSwitchClock || pMap[x,y] == nSwitchToggle ) )
						{
							pMap[x,y] = nMetalOn;
						}
						else if ( pMap[x,y] == 0 )
						{
							// Blank
							pMap[x,y] = nMapItem; // all we need is the hash, which is overlayed onto image data
						}
					}

					List<ImageAsset> map = new List<ImageAsset>();
					// The index into this array is the image's position in map, so a 65th distinct
					// image throws; the catch then marks the view loaded with m_nNumSprites still
					// 0, so Init draws nothing.
					m_sSpriteDetail = new SpriteDetails[64];

					for ( UInt32 y = 0; y < m_nHeight; y++ )
					{
						for ( UInt32 x = 0; x < m_nWidth; x++ )
						{
	                        ImageAsset image = null;
							if ( pMap[x,y] == 0 )
							{
								// Sum the two numbers, and do a binary AND on the last bit to get a + pattern
								image = LevelSelect.m_PuzzleMapData.GetFloor( m_nMapType, (x+y) & 1 );	
							}
							else
							{
								image = LevelSelect.m_PuzzleMapData.GetItem( pMap[x,y] );
							}

							// The first use of an image opens a new group at the next index; every
							// cell then appends its position to its image's group.
							if ( !map.Contains( image ) )
							{
								map.Add( image );
								int nIndex = map.LastIndexOf( image );	
			                    m_sSpriteDetail[nIndex] = new SpriteDetails();
								m_sSpriteDetail[nIndex].pTexture = image;
							}
			                int nIndex2 = map.LastIndexOf( image );	
			                m_sSpriteDetail[nIndex2].nCount++;
		                	m_sSpriteDetail[nIndex2].aPos.Add( new SpritePos( x, y ) );
						}
					}
					m_nNumSprites = map.Count;

					// Loaded!!
					m_bLoaded = true;
					reader.Dispose();
					reader = null;
				}
				catch
				{
					// Any exception still marks loading as done so HasLoaded pollers stop waiting.
					m_bLoaded = true;
				}
			}
			
            /// <summary>
            /// Builds the sprites on the calling thread. The scale fits the 960x544 design to the
            /// screen, then the tile size is the whole-pixel size that fits the map into 608x256
            /// scaled pixels: on a 960x544 screen a 16x8 map gives min(38, 32) = 32. The offsets
            /// centre the grid on the widget origin and shift it 32 px in negative y: xOffset =
            /// -16*32/2 = -256, yOffset = -8*32/2 - 32 = -160.
            /// </summary>
            public void Init()
            {
				if ( !m_bLoaded || m_sSpriteDetail == null )
				{
					return;
				}
				
				float X = AppMain.GetContext().Screen.Width / 960.0f;
				float Y = AppMain.GetContext().Screen.Height / 544.0f;
				float fScale = X < Y ? X : Y;

				float XX = (float) Math.Floor( 608 * fScale / m_nWidth );
				float YY = (float) Math.Floor( 256 * fScale / m_nHeight );

				float nPixels = XX < YY ? XX : YY;
				
				float xOffset = -((float)(this.m_nWidth * nPixels)) * 0.5f ;
				float yOffset = -((float)(this.m_nHeight * nPixels)) * 0.5f - 32.0f;

                m_sSprite = new UISprite[m_nNumSprites];
                for ( int s = 0; s < m_nNumSprites; s++ )
                {
                    // The unit count equals the group's cell count, and units are positioned in
                    // the order their cells were recorded.
                    m_sSprite[s] = new UISprite((int)m_sSpriteDetail[s].nCount);
                    m_sSprite[s].ShaderType = ShaderType.TextureRgba;
                    m_sSprite[s].Image = m_sSpriteDetail[s].pTexture;
                    for ( int i = 0; i < (int)m_sSpriteDetail[s].nCount; i++ )
                    {
						
                        UISpriteUnit Unit = m_sSprite[s].GetUnit( i );
                        Unit.SetSize(nPixels, nPixels);
                        float xp = xOffset + m_sSpriteDetail[s].aPos[i].x * nPixels;
                        float yp = yOffset + m_sSpriteDetail[s].aPos[i].y * nPixels;
                        Unit.SetPosition( xp, yp );
                    }
                    RootUIElement.AddChildLast( m_sSprite[s] );
                }
                // Dropping the groups makes later HasLoaded calls skip Init.
                m_sSpriteDetail = null;
            }

			/// <summary>
			/// Disposes the sprites built by Init before the base widget.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
	            if ( m_sSprite != null )
	            {
	                for ( int i = 0; i < m_sSprite.Length; i++ )
	                {
	                    m_sSprite[i].Dispose();
						m_sSprite[i] = null;
	                }
					m_sSprite = null;
	            }
				base.Dispose(disposing);
			}
        }
		/// <summary>
		/// Mini map for the current level; created in OnUpdate once the screenshot is ready and
		/// released by Clean and Dispose.
		/// </summary>
		private PuzzleMapView m_pPuzzleMap = null;
    }
}
