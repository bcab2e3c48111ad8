/*
 * Groups the front-end assets into plain public fields with no behavior of their own: two music
 * track numbers, on and off fonts and panel sprites for items, a puzzle map border panel, arrays
 * of textures and sounds, and a snow particle effect. Whatever code fills these fields also
 * decides what they mean.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D;

using Galbenor;

namespace TelviLin
{
    public class SFrontEndResources
    {
        public int nMusicTrack;
        public int nMapMusicTrack;
        public SFont pItemOnFont;
        public SFont pItemOffFont;
        public SPanelSpriteResources pItemOnPanel;
        public SPanelSpriteResources pItemOffPanel;
        public SPanelSpriteResources pPuzzleMapBorderPanel;
        public STexture[] apTextures;
        public SSoundEffect[] apSounds;
		//Particle effects voor sneeuw
        public SParticleEffect pSnowParticle;
    }
}
