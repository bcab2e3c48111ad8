/*
 * Declares a shared help bar object and the profile and layout data types it takes. Its methods
 * have empty bodies and the profile getters return null, so the resources passed to Initialise are
 * not stored.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	public class CPolarPanicHelpBar
	{
		/// <summary>
		/// Bit flags: EF_DEFAULT is 7, all three bits, and EF_MAIN_MENU is 5, which leaves out
		/// EF_BACK.
		/// </summary>
		public enum EFlags
		{
			EF_MOVE							= 1<<0,
			EF_BACK							= 1<<1,
			EF_SELECT						= 1<<2,

			EF_DEFAULT						= EF_MOVE | EF_BACK | EF_SELECT,
			EF_MAIN_MENU					= EF_MOVE | EF_SELECT,
		}

		protected SHelpBarResources m_pRes;

		public CPolarPanicHelpBar()
		{
			m_pRes = null;
		}

		public void Initialise(SHelpBarResources pRes)
		{}
		public void Enable(bool bEnable)
		{}
		public void SetAlpha(float fAlpha)
		{}
		public void SetProfileByID(uint nID)
		{}
		public SHelpBarProfile GetProfileByIndex(uint nIndex)
		{
			return null;
		}
		public SHelpBarProfile GetProfileByID(uint nID)
		{
			return null;
		}

		public static CPolarPanicHelpBar g_HelpBar = new CPolarPanicHelpBar();
	}

	public class SHelpBarProfile
	{
		public uint m_nID;
		public uint m_nItems;
		public SHelpBarProfileItem[] m_sItems;
	}

	public class SHelpBarProfiles
	{
		public SHelpBarProfile[] m_pProfile;
	}

	public class SHelpBarResources
	{
		public float m_fPosX;
		public float m_fPosY;
		public float m_fScale;
		public float m_fButtonSpacing;
		public float m_fItemSpacing;
		public SHelpBarProfiles m_pProfiles;
	}
}
