/*
 * Declares the HUD type that CGameHUD keeps in its item count arrays.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;


namespace TelviLin
{
    public class CItemCountHUD
    {
    }
}
