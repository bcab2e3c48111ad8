/*
 * Tracks which concept-art screens are unlocked, using per-item stat values in CPolarPanicStats.
 * Each SItem ties one stat ID to a list of screens. BuildAvailableList gathers the screens of
 * every item whose stat is nonzero into a fixed 38-entry array, which GetScreen then indexes.
 * UnlockStoryModeChapter sets an item's stat to 1 when its screen criteria match a chapter and
 * grade, and ResetStoryMode clears stats. Initialise must supply the resources before any of these
 * run.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CConceptArtManager
	{
		public struct SResources
		{
			public uint m_nItemCount;
			public SItems m_pItems;
		};

		public struct SRes
		{
			public SResources m_pRes;
		};

		public struct SItems
		{
			public SItem[] m_pItem;
		};

		public struct SItem
		{
			public uint m_nStatID;
			public uint m_nScreenCount;
			public SScreenResources[] m_pScreens;
		};

		/// <summary>
		/// MAX_SCREENS sets the size of m_pAvailable; both scanning methods reject stat IDs above
		/// 37.
		/// </summary>
		public enum eScreen
		{
			MAX_SCREENS = 38
		};

		protected SResources m_pRes;
		protected SScreenResources[] m_pAvailable;
		public static CConceptArtManager g_ConceptArtManager = new CConceptArtManager();
		protected static uint[] s_StatID;

		public CConceptArtManager()
		{
			m_pAvailable = new SScreenResources[(uint)eScreen.MAX_SCREENS];
		}

		public void Initialise(SResources pRes)
		{
			m_pRes = pRes;
		}

		public bool IsUnlocked()
		{
			return BuildAvailableList() != 0;
		}

		/// <summary>
		/// Refills m_pAvailable from the start on each call and returns how many entries are
		/// filled; for example, unlocked items with 3 and 2 screens give 5. Throws if all 38 slots
		/// are full while another item remains, or if an item's stat ID exceeds 37.
		/// </summary>
		public uint BuildAvailableList()
		{
			uint nSlot = 0;
			for (uint nIndex = 0; nIndex < m_pRes.m_nItemCount; ++nIndex)
			{
				SItem pEntry = m_pRes.m_pItems.m_pItem[nIndex];
				
				if (nSlot >= (uint)eScreen.MAX_SCREENS)
					throw new Exception("ConceptArt: Too many screens");
				else if (pEntry.m_nStatID > 37)
					throw new Exception("ConceptArt: StatID out of range");

				if (Math.Abs(CPolarPanicStats.g_GameStats.GetStatValue(pEntry.m_nStatID)) != 0)
				{
					for (uint nScreen = 0; nScreen < pEntry.m_nScreenCount; ++nScreen)
					{
						// An item whose screens would overflow is cut off at 38 entries.
						if (nSlot == (uint)eScreen.MAX_SCREENS)
							break;
						m_pAvailable[nSlot] = pEntry.m_pScreens[nScreen];
						nSlot++;
					}
				}
			}
			return nSlot;
		}

		/// <summary>
		/// Valid only for indices below the last BuildAvailableList result; higher slots keep
		/// whatever an earlier build stored.
		/// </summary>
		public SScreenResources GetScreen(uint nIndex)
		{
			return m_pAvailable[nIndex];
		}

		/// <summary>
		/// Sets the stat of at most one still-locked item to 1. Returns false only on the range
		/// checks, and true otherwise, whether or not anything was unlocked.
		/// </summary>
		public bool UnlockStoryModeChapter(uint nChapter, EStageGrades eGrade)
		{
			uint nSlot = 0;
			for (uint nIndex = 0; nIndex < m_pRes.m_nItemCount; ++nIndex)
			{
				SItem pEntry = m_pRes.m_pItems.m_pItem[nIndex];
				
				if (nSlot >= (uint)eScreen.MAX_SCREENS)
					return false;
				else if (pEntry.m_nStatID > 37)
					return false;

				if (CPolarPanicStats.g_GameStats.GetStatValue(pEntry.m_nStatID) > 0)
					continue;

				// Only unlock if the chapter & grade criterion is satisfied...
				bool bUnlockMaster = false;
				// Checking starts at the first chapter screen that names nChapter. If there is
				// none, bUnlockMaster stays false and the check loop does nothing.
				uint nScreen = 0;
				
				// Find where we need to start...
				for(; nScreen < pEntry.m_nScreenCount; ++nScreen)
				{
					if (pEntry.m_pScreens[nScreen].nStatType == 1)		// ECAST_CHAPTER
					{
						if (pEntry.m_pScreens[nScreen].nStatDataA == nChapter)
						{
							bUnlockMaster = true;
							break;
						}
					}
				}
				
				// Check them all		
				for(; nScreen < pEntry.m_nScreenCount; ++nScreen)
				{
					// Every screen from that point to the end must pass. A non-chapter screen, a
					// different chapter or a failed grade test ends the check with no unlock.
					bool bUnlock = false;
					switch (pEntry.m_pScreens[nScreen].nStatType)
					{
						case 1:		// ECAST_CHAPTER
							if (pEntry.m_pScreens[nScreen].nStatDataA == nChapter)
							{
								// Default: pEntry.m_pScreens[nScreen].nStatDataB == 0 - unlock a chapter level
								if (pEntry.m_pScreens[nScreen].nStatDataB != 0)
								{
									// Player wishes to unlock a target grade or better...
									if ((uint)eGrade < (uint)EStageGrades.EMAX_GRADES - pEntry.m_pScreens[nScreen].nStatDataB)
									{
										// Reached when eGrade < EMAX_GRADES - nStatDataB; for
										// example, with nStatDataB 2 the grade must be below
										// EMAX_GRADES minus 2.
										bUnlock = true;
									}
								}
								else
								{
									// Player wishes to unlock a chapter...
									bUnlock = true;
								}
							}
							else
							{
								bUnlockMaster = false;
							}
							break;
						default:
							break;
					}
					
					if (!bUnlock)
					{
						bUnlockMaster = false;
						break;
					}
				}

				if (bUnlockMaster)
				{
					CPolarPanicStats.g_GameStats.SetItem(pEntry.m_nStatID, 1);
					break;
				}
			}

			return true;
		}
		
		/// <summary>
		/// Clears the stat of every item that has at least one screen other than a chapter-3
		/// chapter screen. Items made only of such screens, or with no screens at all, keep their
		/// stat.
		/// </summary>
		public void ResetStoryMode()
		{
			// Reset all the concepts relevant to story mode apart from the final grandprix chapter...
			for (uint nIndex = 0; nIndex < m_pRes.m_nItemCount; ++nIndex)
			{
				SItem pEntry = m_pRes.m_pItems.m_pItem[nIndex];
				for (uint nScreen = 0; nScreen < pEntry.m_nScreenCount; ++nScreen)
				{
					if ((pEntry.m_pScreens[nScreen].nStatType != 1) || (pEntry.m_pScreens[nScreen].nStatDataA != 3))
					{
						CPolarPanicStats.g_GameStats.SetItem(pEntry.m_nStatID, 0);
						break;
					}
				}
			}
		}

		public bool UnlockPuzzleModeLevel(uint nLevelsCompleted)
		{
			return false;
		}

		public void ResetPuzzleMode()
		{
		}
	}
}
