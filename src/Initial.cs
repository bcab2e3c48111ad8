using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
    /// <summary>
    /// Holds a loaded texture. The parameterless constructor leaves both fields null, and the
    /// filename constructor never sets pFilename, so pFilename is only filled in by outside code.
    /// </summary>
    public class STexture
    {
        public string pFilename;
        public Texture2D texture;

        public STexture()
        {
        }

        public STexture(string filename, bool mipmaps)
        {
            // Filename is relative to the assets texture folder, so "ice.png" loads
            // "/Application/assets/textures/ice.png". The path is joined without a separator
            // check, so the caller must not start it with a slash.
            texture = new Texture2D("/Application/assets/textures/" + filename, mipmaps);
        }
    }


    /// <summary>
    /// The empty classes below only give resource and layout types a name; they hold no state and
    /// do nothing when constructed.
    /// </summary>
    public class CQuadSprite
    {
        public CQuadSprite()
        {
        }
    }

    public class SRenderBlit2DBuffer
    {
        public SRenderBlit2DBuffer()
        {
        }
    }

    public class SFont
    {
        public SFont()
        {
        }
    }

    public class SMaterial
    {
        public SMaterial()
        {
        }
    }

    public class SRenderBlit3DBuffer
    {
        public SRenderBlit3DBuffer()
        {
        }
    }

    public class CSprite
    {
        public CSprite()
        {
        }
    }

    public class CTextBox
    {
        public CTextBox()
        {
        }
    }

    public class SPanelSpriteResources
    {
        public SPanelSpriteResources()
        {
        }
    }

    public class SScreenResources
    {
        public SScreenResources()
        {
        }
    }

    public class CFakeTiltShift
    {
        public CFakeTiltShift()
        {
        }
    }

    public class CTextPanel
    {
        public CTextPanel()
        {
        }
    }

    public class SScoreTableResources
    {
        public SScoreTableResources()
        {
        }
    }

    public class SMapScreenResources
    {
        public SMapScreenResources()
        {
        }
    }

    public class SMenuResources
    {
        public SMenuResources()
        {
        }
    }

    public class SHowToPlayResources
    {
        public SHowToPlayResources()
        {
        }
    }

    public class SScreenManagerResources
    {
        public SScreenManagerResources()
        {
        }
    }

    public class SSaveGameContentData
    {
        public SSaveGameContentData()
        {
        }
    }

    /// <summary>
    /// Unlike its neighbours, this type declares no explicit constructor and relies on the default
    /// one.
    /// </summary>
    public class SLeaderboardResources
    {
    }

    public class SChapterCompleteScreenResources
    {
        public SChapterCompleteScreenResources()
        {
        }
    }

    public class SFrontEndMenuSFX
    {
        public SFrontEndMenuSFX()
        {
        }
    }

    public class LLRESPOOL
    {
        public LLRESPOOL()
        {
        }
    }

    public class CPolarPanelMenu
    {
        public CPolarPanelMenu()
        {
        }
    }

    public class SGUILayoutInfo
    {
        public SGUILayoutInfo()
        {
        }
    }

    public class SGUILayoutItemInfo
    {
        public SGUILayoutItemInfo()
        {
        }
    }

    public class SGUILayoutSet
    {
        public SGUILayoutSet()
        {
        }
    }

    public class CGUIManager
    {
        public CGUIManager()
        {
        }
    }

    public class Stuff
    {
        public Stuff()
        {
        }
    }
}
