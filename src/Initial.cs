/*
 * Provides the rendering, material, menu, layout and resource types the rest of the game refers
 * to. Only STexture loads anything: a Texture2D read from the application's texture folder. The
 * material helpers hand back a new SMaterial through their out parameter on every call. The menu
 * and block queries return fixed values: no resource, status ECS_NONE and toggle value 0.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
    public class STexture
    {
        /// <summary>
        /// Neither constructor fills this; the two-argument constructor sets only texture.
        /// </summary>
        public string pFilename;
        public Texture2D texture;

        /// <summary>
        /// Leaves texture null, so a caller must assign it before use.
        /// </summary>
        public STexture()
        {
        }

        public STexture(string filename, bool mipmaps)
        {
            // The filename is appended to the fixed application texture path, so it must be
            // relative to that folder. The mipmaps flag goes straight to Texture2D, which loads
            // the file during construction.
            texture = new Texture2D("/Application/assets/textures/" + filename, mipmaps);
        }
    }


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

    /// <summary>
    /// Describes one 2D blit: a screen position, a size, and a colour held as four floats.
    /// </summary>
    public class SRenderBlit2DState
    {
        public Vector2 vScreenPos;
        public Vector2 vScreenSize;
        public Vector4 cColour;
    }

    /// <summary>
    /// There is no 2D blit renderer: a blit draws nothing.
    /// </summary>
    public class LlRender
    {
        public static void BlitBuffer2DDraw(SRenderBlit2DBuffer p2DBuffer, SRenderBlit2DState pState, STexture pTexture)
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

    public class LlMaterial
    {
        /// <summary>
        /// Assigns a new SMaterial to the out parameter on every call, so whatever the caller's
        /// variable held before is replaced.
        /// </summary>
        public static void SetFrom2DTexture(out SMaterial pMaterial, STexture pTexture)
        {
            pMaterial = new SMaterial();
        }

        /// <summary>
        /// Same behaviour as SetFrom2DTexture: a new material on each call, whatever colour is
        /// passed.
        /// </summary>
        public static void GetFrom2DTexture(out SMaterial pMaterial, STexture pTexture, Vector3 vColour)
        {
            pMaterial = new SMaterial();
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
        /// <summary>
        /// All three values stay 0 until assigned, since the constructor sets none of them.
        /// </summary>
        public uint nStatType;
        public uint nStatDataA;
        public uint nStatDataB;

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

        public void Update(float fTimeMS)
        {
        }

        public void Render()
        {
        }

        public void Destroy(bool bComponents)
        {
        }

        /// <summary>
        /// The menu holds no blocks, so no name is found.
        /// </summary>
        public object GetResource(string pName)
        {
            // Callers must handle a null result, because this is the value on every call.
            return null;
        }

        public void SnapToActiveState()
        {
        }
    }

    public class CConsumable
    {
        /// <summary>
        /// ECS_NONE is the first member, so it has value 0 and is also what an unassigned field of
        /// this type holds.
        /// </summary>
        public enum EConsumeStatus
        {
            ECS_NONE,
            ECS_COMPLETED
        }
    }

    /// <summary>
    /// A panel menu entry; nothing is ever consumed.
    /// </summary>
    public class CPolarBlock
    {
        public CConsumable.EConsumeStatus GetStatus()
        {
            // Since the status is never ECS_COMPLETED, any caller waiting for completion keeps
            // waiting.
            return CConsumable.EConsumeStatus.ECS_NONE;
        }

        public void SetDeactivated(bool bDeactivated)
        {
        }

        public void SetVisible(bool bVisible)
        {
        }
    }

    public class CMenuToggle
    {
        public uint GetValue()
        {
            // Returns 0 on every call.
            return 0;
        }
    }

    public class CWorldCharacter
    {
        /// <summary>
        /// Static strings shared by every character, null until something assigns them.
        /// </summary>
        public static string g_OutfitWigFile;
        public static string g_OutfitTeeFile;
        public static string g_OutfitTieFile;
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
