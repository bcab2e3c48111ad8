/*
 * Holds the resource bundles passed in at setup. SGameHUDResources groups the shared font,
 * texture, sound and particle arrays with the per-panel bundles that CGameHUD hands to its player,
 * timer and boss panels. SPlayerResourceData groups one player's dust, ice and squash effects,
 * extra player shapes, and death, grunt and footstep sounds.
 */
using Galbenor;

namespace TelviLin
{
    public class SGameHUDResources
    {
        public SFont pFont;
        public STexture[] apTextures;
        public SSoundEffect[] apSFX;
        public SParticleEffect[] apPFX;
        /// <summary>
        /// CGameHUD's constructor reads pPlayerHUD and pTimerHUD, so both must be set before it
        /// runs.
        /// </summary>
        public SPlayerHUDResources pPlayerHUD;
        public STimerHUDResources pTimerHUD;
        public SBossHUDResources pBossHUD;
    }

    public class SPlayerResourceData
    {
        /// <summary>
        /// The footstep sounds come in plain, snow, metal and wood variants, alongside the walking
        /// and deep-snow dust.
        /// </summary>
        public SParticleEffect pWalkingDust;
        public SParticleEffect pDeepSnowDust;
        public SShape pFrazzledShape;
        public SShape pIceBlockShape;
        public SSoundEffect pIceBreakSFX;
        public SSoundEffect pDieSFX;
        public SSoundEffect pBossDieSFX;
        public SParticleEffect pIceBreakPFX;
        public SParticleEffect pFrazzledPFX;
        public SParticleEffect pSquashedPFX;
        public SShape pPlayer2Shape;
        public SShape pPlayer3Shape;
        public SShape pPlayer4Shape;
        public SSoundEffect pFrazzledSFX;
        public SSoundEffect pFrozenSFX;
        public SSoundEffect pFootstepSFX;
        public SSoundEffect pFootstepSnowSFX;
        public SSoundEffect pFootstepMetalSFX;
        public SSoundEffect pFootstepWoodSFX;
        public SSoundEffect pGruntSFX;
    }
}
