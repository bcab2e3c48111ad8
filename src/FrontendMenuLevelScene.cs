/*
 * Runs the level-pack selection screen. It shows a page panel of three pages: page 0 is always
 * open, and pages 1 and 2 are packs sold through the in-app purchase dialog. Tapping an unlocked
 * page starts the exit transition. Tapping a locked page drives the dialog, whose asynchronous
 * steps OnUpdate polls each frame through m_eState: ticket info first, then product info for the
 * first two products, and on a later tap the purchase itself. Button handlers are attached only
 * when the slide-in ends and removed when the slide-out starts. The end of the slide-out hands
 * m_nSelectedPanel to the level menu state, where -1 means go back.
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Services;

namespace TelviLin
{
public partial class FrontendMenuLevelScene : Scene
{
	Sce.PlayStation.Core.Services.InAppPurchaseDialog m_pPurchaseDialog;

	/// <summary>
	/// Tracks which dialog request OnUpdate is waiting on; EStateNull means nothing is polled.
	/// </summary>
	private enum EState
	{
		EStateNull,
		EStateTicketInfo,
		EStateProductInfo,
		EStatePurchase,
	};
	
	private uint m_nPurchaseItemIndex;
	private EState m_eState;
	
    protected override void OnUpdate(float elapsedTime)
	{
        base.OnUpdate(elapsedTime);

		switch(m_eState)
		{
		case EState.EStateTicketInfo:
			// Once ticket info arrives, product info is requested for the labels of products 0 and
			// 1, which the next case maps to pages 1 and 2.
			if(m_pPurchaseDialog.IsTicketInfoComplete == true)
			{
				m_eState = EState.EStateProductInfo;
				
				/* Request only from product1 to product2. */
				string[] plist = new string[] {m_pPurchaseDialog.ProductList[0].Label, m_pPurchaseDialog.ProductList[1].Label};
				m_pPurchaseDialog.GetProductInfo(plist);
			}
			break;
		case EState.EStateProductInfo:
			if(m_pPurchaseDialog.IsProductInfoComplete == true)
			{
				
				/* Show product1 to product2. */
				bool clearSelectedItem = false;
				// Reset first so the result is applied once. A valid ticket unlocks the page and
				// records the pack; otherwise the page shows the price for a later purchase tap.
				m_eState = EState.EStateNull;
				
				// Level Pack 1
				{
					FrontendMenuLevelPanel panel = (FrontendMenuLevelPanel)LevelPagePanel.GetPage(1);
					if (m_pPurchaseDialog.ProductList[0].IsTicketValid)
					{
						panel.Unlock();
						CInAppPurchaseManager.g_InAppPurchaseManager.LevelPackPurchased(ELevelPack.ARTIC_ADVENTURES);
						clearSelectedItem = true;
					}
					else
					{
						panel.SetPrice(m_pPurchaseDialog.ProductList[0].Price);
					}
				}
				
				// Level Pack 2
				{
					FrontendMenuLevelPanel panel = (FrontendMenuLevelPanel)LevelPagePanel.GetPage(2);
					if (m_pPurchaseDialog.ProductList[1].IsTicketValid)
					{
						panel.Unlock();
						CInAppPurchaseManager.g_InAppPurchaseManager.LevelPackPurchased(ELevelPack.POLARS_MELTDOWN);
						clearSelectedItem = true;
					}
					else
					{
						panel.SetPrice(m_pPurchaseDialog.ProductList[1].Price);
					}
				}

				// Autosave starts once, even when both packs are found to be owned.
				if (clearSelectedItem == true)
				{
					Galbenor.LlSaveGame.StartAutoSave();
				}
			}
			break;
		// The product index is the tapped page minus one, so a tap on page 2 reads ProductList[1].
		case EState.EStatePurchase:
			/* Purchased product information if you press the "Buy" button is acquired */
			if (m_pPurchaseDialog.State == Sce.PlayStation.Core.Environment.CommonDialogState.Finished)
			{
				/* If the result is OK, you can set up an item in the list was purchased as "Already purchased item" */
				if (m_pPurchaseDialog.Result == Sce.PlayStation.Core.Environment.CommonDialogResult.OK)
				{
					m_eState = EState.EStateNull;
					if (m_pPurchaseDialog.ProductList[m_nSelectedPanel - 1].IsTicketValid)
					{
						FrontendMenuLevelPanel panel = (FrontendMenuLevelPanel)LevelPagePanel.GetPage(m_nSelectedPanel);
						panel.Unlock();
						// Casts page minus one to ELevelPack, so page 2 gives the value 1.
						CInAppPurchaseManager.g_InAppPurchaseManager.LevelPackPurchased((ELevelPack)(m_nSelectedPanel - 1));
						
						Galbenor.LlSaveGame.StartAutoSave();
					}
				}
			}
			break;
		}
    }

	/// <summary>
	/// Clears the state before disposing, so OnUpdate never polls the dialog after it is set to
	/// null.
	/// </summary>
	public void OnEnd()
	{
		m_eState = EState.EStateNull;
		
		this.m_pPurchaseDialog.Dispose();
		this.m_pPurchaseDialog = null;
	}
	
	private void InitializeInAppPurchaseDialog()
	{
		m_pPurchaseDialog = new Sce.PlayStation.Core.Services.InAppPurchaseDialog();
	}
	
	/// <summary>
	/// Reached from a page's tap detector or, with null args, from OnPanelClicked. The args are not
	/// read, and the page comes from the panel's current page index, not from the sender.
	/// </summary>
	private void onPanelTapped(object sender, TapEventArgs e)
	{
		uint selectedPackIndex = (uint)LevelPagePanel.CurrentPageIndex.x;
		FrontendMenuLevelPanel panel = (FrontendMenuLevelPanel)LevelPagePanel.GetPage((int)selectedPackIndex);
		
		CStateFrontEnd.PlaySelectSound();
		
		// Set before the lock check so that OnStopEffect opens this pack once the slide-out ends.
		m_nSelectedPanel = (int)selectedPackIndex;
		// Check if Level Pack Is unlocked
		if(panel.IsLocked() == false)
		{
			TransitionOut(500);
		}
		else
		{
			// On the first tap of a locked page only the info requests run, so the player must tap
			// again, after OnUpdate has finished them, to reach the purchase dialog.
			if(m_pPurchaseDialog.IsTicketInfoComplete == false || m_pPurchaseDialog.IsProductInfoComplete == false)
			{
				m_eState = EState.EStateTicketInfo;
				m_pPurchaseDialog.GetTicketInfo();
			}
			else
			{
				m_pPurchaseDialog.Purchase(m_pPurchaseDialog.ProductList[(int)selectedPackIndex - 1].Label);
				m_eState = EState.EStatePurchase;
				m_nPurchaseItemIndex = selectedPackIndex;
			}
		}
	}
	
	private void onBackButtonPressed(object sender, TouchEventArgs e)
	{
		CStateFrontEnd.PlayBackSound();
		// -1 tells OnStopEffect to go back instead of opening a pack.
		m_nSelectedPanel = -1;
		TransitionOut(500);
	}
	
	public SnowParticle m_pSnowParticleWidget = new SnowParticle();
	
	private int m_nSelectedPanel = -1;

	public FrontendMenuLevelScene()
	  :	base()
	{
		this.InitializeWidget();
		
		InitializeInAppPurchaseDialog();
		
		// Inserts the snow particles into the root just before the options bar in child order.
		this.RootWidget.AddChildBefore(this.OptionsBarImageBox, m_pSnowParticleWidget);
		// Every page gets its own tap detector, and all of them call onPanelTapped.
		for(int iPage = 0; iPage < LevelPagePanel.PageCount; ++iPage)
		{
			TapGestureDetector tapDetector = new TapGestureDetector();
			tapDetector.TapDetected += onPanelTapped;
			FrontendMenuLevelPanel page = (FrontendMenuLevelPanel)LevelPagePanel.GetPage(iPage);
			page.GetTapWidget().AddGestureDetector(tapDetector);
		}
		
		
		// Page content and locks are set each time the scene is shown; the slide-in starts
		// afterwards.
		this.Shown += OnSceneShown;

		LevelPagePanel.ScrollAction += OnPagePanelScroll;
	}
	
	~FrontendMenuLevelScene()
	{
	}

	private void AddButtonActions()
	{
		BackButton.ButtonAction += onBackButtonPressed;
		LevelPagePanel.PanelClickedAction += OnPanelClicked;
	}
	
	private void RemoveButtonActions()
	{
		BackButton.ButtonAction -= onBackButtonPressed;
		LevelPagePanel.PanelClickedAction -= OnPanelClicked;
	}

	private void OnTransitionInStopped(object sender, EventArgs e)
	{
		AddButtonActions();
	}
	
	private void OnPagePanelScroll(object sender, EventArgs e)
	{
		CStateFrontEnd.PlaySwipeSound();
	}
	
	private void OnPanelClicked(object sender, EventArgs e)
	{
		onPanelTapped(sender, null);
	}
	
	/// <summary>
	/// The cases cover page indices 0 to 2, matching the three pages added in InitializeWidget.
	/// Packs that are not available are locked, and their prices are filled in later by the
	/// product-info step.
	/// </summary>
	private void OnSceneShown(object sender, EventArgs e)
	{
		//configure levels
		for(int iPage = 0; iPage < LevelPagePanel.PageCount; ++iPage)
		{
			FrontendMenuLevelPanel page = (FrontendMenuLevelPanel)LevelPagePanel.GetPage(iPage);
			switch(iPage)
			{
			case 0:
			{
				page.SetContent("PackSelect_TelviLin.png");
			}
				break;

				// ARCTIC ADVENTURES
			case 1:
			{
				page.SetContent("PackSelect_ArcticAdventures.png");
				page.SetDescription(UIStringTable.Get(UIStringID.RESID74));
				if (CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.ARTIC_ADVENTURES) == false)
				{
					page.Lock();
				}
			}
				break;
				
				// POLARS MELTDOWN	
			case 2:
			{
				page.SetContent("PackSelect_PolarsMeltdown.png");
				page.SetDescription(UIStringTable.Get(UIStringID.RESID75));
				if (CInAppPurchaseManager.g_InAppPurchaseManager.IsLevelPackAvailable(ELevelPack.POLARS_MELTDOWN) == false)
				{
					page.Lock();
				}
			}
				break;
				
			}	
		}
		
		// Transition in
		TransitionIn(500);
	}

	/// <summary>
	/// Hooked only to the back button's slide-out, so it runs once per TransitionOut, after fTime.
	/// </summary>
	private void OnStopEffect(object sender, EventArgs e)
	{
		if(m_nSelectedPanel >= 0)
		{
			CStateNewFrontEndLevelMenu.g_cStateNewFrontEndLevelMenu.ShowLevels((uint)m_nSelectedPanel);
		}
		else
		{
			CStateNewFrontEndLevelMenu.g_cStateNewFrontEndLevelMenu.backButtonPressed();
		}
	}
	/// <summary>
	/// Only the back button's slide-in has a stop handler, so its end alone reattaches the button
	/// actions.
	/// </summary>
	private void TransitionIn(float fTime)
	{
		SlideInEffect slideEffect = SlideInEffect.CreateAndStart(BackButton, fTime, FourWayDirection.Right, SlideInEffectInterpolator.EaseOutQuad);
		slideEffect.EffectStopped += OnTransitionInStopped;
		SlideInEffect.CreateAndStart (ImageBox_1, fTime, FourWayDirection.Up, SlideInEffectInterpolator.EaseOutQuad);
		
		FadeInEffect.CreateAndStart(LevelPagePanel, fTime, FadeInEffectInterpolator.EaseOutQuad);
	}

	private void TransitionOut(float fTime)
	{
		// Handlers are detached first, so a further tap during the slide-out cannot start another
		// transition.
		RemoveButtonActions();
		SlideOutEffect slideEffect = SlideOutEffect.CreateAndStart(BackButton, fTime, FourWayDirection.Left, SlideOutEffectInterpolator.EaseOutQuad);
		slideEffect.EffectStopped += OnStopEffect;
		SlideOutEffect.CreateAndStart (ImageBox_1, fTime, FourWayDirection.Down, SlideOutEffectInterpolator.EaseOutQuad);
		
		
		FadeOutEffect.CreateAndStart(LevelPagePanel, fTime, FadeOutEffectInterpolator.EaseOutQuad);
	}
}
}
