/*
 * Groups the GUI layouts, star layout item and star explosion effect that a game HUD draws from,
 * and a HUD class that holds those resources along with a 2D blit buffer, a GUI manager and a star
 * count that starts at zero.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Galbenor;


namespace TelviLin
{
	public class	SNewGameHUDResources
	{
		public SGUILayoutInfo			pYeahLayout;
		public SGUILayoutInfo			pOopsLayout;
		public SGUILayoutInfo			pWowLayout;
		public SGUILayoutInfo			pHUDLayout;
		public	SGUILayoutItemInfo		pStarItem;
		public	SParticleEffect			pStarExplodePFX;
		
		public		SNewGameHUDResources ()
		{
		}
	}
	
	public class	CNewGameHUD
	{
		protected	SNewGameHUDResources		m_pResources;
		protected	SRenderBlit2DBuffer			m_p2DTriBuffer;
		protected	CGUIManager					m_pGUIManager;
		protected	uint						m_nStarCount;
		
		
		public CNewGameHUD  (SNewGameHUDResources pResources)
		{
			m_pResources		= pResources;
			m_nStarCount		= 0;
		}
		
		public	void	Delete ()
		{
		}
		
		public	void	Update (float fTimeDelta)
		{
		}
		
		public	void	Render ()
		{
		}
		
		public	void	AddCongratsWord (ref Vector3 pvWorldPos)
		{
		}
		
		public	void	AddStar (ref Vector3 pvWorldPos)
		{
		}
	}
}
