/*
 * Plain holder, with no behaviour of its own, for seven GUI layouts, one layout set and two
 * particle effects.
 */
namespace TelviLin 
{
	public class SNewFETitleScreenRes
	{
		public SGUILayoutInfo 	pArcticTitleLayout;
		public SGUILayoutInfo 	pAdventuresTitleLayout;
		public SGUILayoutInfo	pYeahLayout;
		public SGUILayoutInfo	pOopsLayout;
		public SGUILayoutInfo	pWowLayout;
		public SGUILayoutInfo	pSantaPawsLayout;
		public SGUILayoutInfo	pWordsLayout;
		public SGUILayoutSet	pSantaPawsLayoutSet;
		
		public Galbenor.SParticleEffect	pTouchPFX;
		public Galbenor.SParticleEffect	pSnowPFX;
	}
}
