/*
 * Holds the boss HUD's life icon texture and declares the boss HUD type.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace TelviLin
{
    public class SBossHUDResources
    {
        public STexture pLifeIcon;
    }

    public class CBossHUD
    {
    }
}
