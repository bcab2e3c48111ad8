/*
 * Manages in-level tutorial hints: it counts the tutorial entries supplied by the resource block,
 * records which ones have been seen, places hint markers while a level is built, and shows a
 * tutorial when the player reaches a marker. Most lookups need Initialise to have run first.
 * AddLevelMarker builds a linked list of markers with hint blocks, and CheckTutorialMarker picks
 * the current tutorial and marks it seen. BeginDisplay, UpdateDisplay and IsDisplayFinished drive
 * a timed display that ends on input, and the static save methods write and read the seen flags as
 * one chunk.
 */
using Galbenor;

namespace TelviLin
{
	//-------------------------------------------------------------------------------------------------------
	// CLASSES AND STRUCTURES
	//-------------------------------------------------------------------------------------------------------
	public class STutorialPage 
    {
		public uint nDescLangID;
		public STexture pPanelTexture;
    }
	
	public class STutorialResource 
    {
		/// <summary>
		/// Matched against the hash passed to GetTutorialForHash and AddLevelMarker.
		/// </summary>
		public uint nHash;
		public uint nNumberOfPages;
		public STutorialPage[] aPages = null;
	};

	public class STutorialManagerResources 
    {
		public byte[] m_anTextColour;			//1 byte each for each of our RGBA fields
		public byte[] m_anPromptColour;			//1 byte each for each of our RGBA fields

		public STexture  pTextPanelTexture;
		public float		m_fBorder;
		public float		m_fTextPanelOffset;
		/// <summary>
		/// Scans stop at the first null entry, so the array must end with one after the last
		/// tutorial; that position becomes the tutorial count.
		/// </summary>
		public STutorialResource[] apTutorials = null;

		// The tutorial table (RES_Tutorials) names the two classes above from here
		public class STutorialResource : TelviLin.STutorialResource
		{
			/// <summary>
			/// Adds no members to the namespace-level page class.
			/// </summary>
			public class STutorialPage : TelviLin.STutorialPage {}
		}
	};
	//-------------------------------------------------------------------------------------------------------
	
	//-------------------------------------------------------------------------------------------------------
	// MANAGER CLASS
	//-------------------------------------------------------------------------------------------------------
	public class CTutorialManager 
    {
		/// <summary>
		/// Leaves the manager without resources until Initialise runs; m_pTextBox is not set here
		/// and keeps its default null.
		/// </summary>
		public CTutorialManager() 
		{	// init member variables
			m_pResources = null;
			m_nNumberOfTutorials = 0;
			m_anTutorialSeen = null;
			m_pTextPanel = null;
			m_pTutorialPanel = null;
			m_pCurrentPanelTexture = null;
			m_pLevelMarkers = null;
			m_pPickupSFX = null;
		}
        
		public void Initialise(STutorialManagerResources pResources)
		{
			m_pResources = pResources;
			m_nNumberOfTutorials = 0;
			m_nCurrentTutorial = 0;
			// Counts entries up to the first null; for example, entries A, B, null give a count of
			// two and a two-byte seen array.
			while (m_pResources.apTutorials[m_nNumberOfTutorials] != null) {
				m_nNumberOfTutorials++;
			}
			
			m_anTutorialSeen = new byte[m_nNumberOfTutorials];
			
			System.Array.Clear(m_anTutorialSeen, 0, (int)m_nNumberOfTutorials);
			m_fButtonPromptTime = TUTORIAL_BUTTON_PROMPT_TIME;
			m_bDisplayButtonPrompt = true;

			// Both colour byte arrays are read at indexes 0 to 3, so each needs at least four
			// bytes.
			m_cTextColour = new Colour(pResources.m_anTextColour[0],pResources.m_anTextColour[1], pResources.m_anTextColour[2], pResources.m_anTextColour[3]);
	
			m_cPromptColour = new Colour(pResources.m_anPromptColour[0],pResources.m_anPromptColour[1], pResources.m_anPromptColour[2], pResources.m_anPromptColour[3]);
		}
		public void Terminate()
		{	// delete member variables
			// Markers are cleared first. Dropping the seen flags afterwards makes the save-data
			// size fall back to the four-byte count alone.
			ResetLevelInfo();
			
			if (m_anTutorialSeen != null) {
				m_anTutorialSeen = null;
				}
			
			if (m_pTextPanel != null) {
				m_pTextPanel = null;
				}
			if (m_pTutorialPanel != null) {
				m_pTutorialPanel = null;
				}
			
			if (m_pTextBox != null) {
				m_pTextBox = null;
				}
			
			m_pResources = null;
			
			m_nNumberOfTutorials = 0;
		}
        
		public STutorialResource GetCurrentResource()
		{
			// Indexes by m_nCurrentTutorial, which CheckTutorialMarker or SetCurrentTutorial sets.
			return m_pResources.apTutorials[m_nCurrentTutorial];
		}
        
        public void ResetSaveData()
        {
		}
        
        public void ResetLevelInfo()
        {	// delete linked list of markers
			CTutorialMarker pNext;
			CTutorialMarker pMarker = m_pLevelMarkers;
			while (pMarker != null) {
				pNext = pMarker.m_pNext;
				pMarker = pNext;
				}
			
			// Dropping the head reference releases the whole marker list.
			m_pLevelMarkers = null;
		}
        
		public STutorialResource GetTutorialForHash(uint nHash)
		{
			uint i = 0;
			// Linear search by hash; with no match it stops at the null terminator and returns
			// null.
			while (m_pResources.apTutorials[i] != null && m_pResources.apTutorials[i].nHash != nHash) {
				i++;
				}
			
			return m_pResources.apTutorials[i];
		}

		public bool AddLevelMarker(int nPosX, int nPosZ, uint nHash, CGridWorld pWorld)
		{	// this should only be called when generating level level contents
			
			if (m_pResources != null) {
				uint i = 0;
				// Same search as GetTutorialForHash. A missing hash leaves i at the terminator,
				// which equals m_nNumberOfTutorials, so the test below rejects it; with three
				// tutorials, an unknown hash gives i = 3 and the method returns false.
				while (m_pResources.apTutorials[i] != null && m_pResources.apTutorials[i].nHash != nHash) {
					i++;
					}
				
				if (i < m_nNumberOfTutorials) {
					// Tutorials already seen get no marker and no hint block, so they are not
					// placed again.
					if (m_anTutorialSeen != null && m_anTutorialSeen[i] == 0) {
						// add to marker list
						m_pLevelMarkers = new CTutorialMarker(nHash,i,nPosX,nPosZ,m_pLevelMarkers);
						// create hint block
						CHintBlock pHintBlock = pWorld.CreateGridObject(EGridObjectType.EGOT_HINT_BLOCK,nPosX,nPosZ) as CHintBlock;
						// The hint block keeps the tutorial index, which CheckTutorialIndex can
						// later test.
						pHintBlock.SetTutorialIndex(i);
						
						return true;
					}
				}
			}
			
			return false;
		}
        
        public bool CheckTutorialMarker(int nPosX, int nPosZ)
        {	// called when player passes the spot of a tutorial marker, returns true if tutorial should be shown
			CTutorialMarker pMarker = m_pLevelMarkers;
			// Positions must match exactly. Markers are prepended, so when two share a position
			// the one added most recently is found first.
			while (pMarker != null && (pMarker.m_nPosX != nPosX || pMarker.m_nPosZ != nPosZ)) {
				pMarker = pMarker.m_pNext;
				}
			if (pMarker != null) {
				if (m_anTutorialSeen != null && m_anTutorialSeen[pMarker.m_nResourceIndex] == 0) {
					m_nCurrentTutorial = pMarker.m_nResourceIndex;
					// Marking the tutorial seen here makes the same marker return false on later
					// passes.
					m_anTutorialSeen[pMarker.m_nResourceIndex] = 1;
					
					return true;
					}
				}
			
			return false;
		}

		public bool CheckTutorialIndex(uint nIndex) 
		{	// return true if tutorial for box exists & has been seen
			// Gives false for an out-of-range index or a missing seen array.
			if (m_anTutorialSeen != null && nIndex < m_nNumberOfTutorials) {
				if (m_anTutorialSeen[nIndex] != 0) {
					return true;
				}
			}
			return false;
		}
        
        public void RenderTutorial(SRenderBlit2DBuffer p2DTriBuffer, float fAlpha)
        {
		}
		
		public void BeginDisplay()
		{
			m_nCurrentPage = 0;
			m_fDisplayTimer = 0.0f;
			m_bDisplayFinished = false;
			
			// The pickup sound plays once and is then cleared, so later displays are silent until
			// SetPickupSFX is called again.
			if (m_pPickupSFX != null) {
                LlSound.PlayEffect(m_pPickupSFX, 1.0f, 1.0f);
				
				m_pPickupSFX = null;
				}
		}

		public bool GetDisplayButtonPrompt() 
		{
			// The test is strictly greater than: with the default 1.0 prompt time, the prompt
			// appears only once more than one second has accumulated.
			return m_fDisplayTimer > m_fButtonPromptTime;
		}

		public void UpdateDisplay(float fTimeDelta)
		{
			UpdateDisplayTimer(fTimeDelta);
			
			// Input is ignored until the prompt time has passed, so an early press does not end
			// the display. After that, either logical element finishes the display and resets the
			// timer.
			if (m_fDisplayTimer > m_fButtonPromptTime) {
				if (LlInput.IsLogicalElementPressed(41u, false) 
					|| LlInput.IsLogicalElementPressed(72u, false)) {
					m_bDisplayFinished = true;
					m_fDisplayTimer = 0.0f;
					}
				}
		}
		public void UpdateDisplayTimer(float fTimeDelta)
		{
			m_fDisplayTimer += fTimeDelta;
		}
        
        public bool IsDisplayFinished()
        {
			return m_bDisplayFinished;
		}
        
		public void SetCurrentTutorial(uint nCurrent)
		{	//used by tutorial level gen to init first tutorial
			m_nCurrentTutorial = nCurrent;
		}
        
        public uint GetNumberTutorials()
        {
			return m_nNumberOfTutorials;
		}
		
		/// <summary>
		/// Returns the previous value, so passing it back restores the old setting;
		/// SetDisplayButtonPrompt and SetTextColour follow the same pattern.
		/// </summary>
		public float SetButtonPromptTime(float fTime)
		{
			float fPrevTime = m_fButtonPromptTime;
			m_fButtonPromptTime = fTime;
			return 	fPrevTime;
		}
		
		public bool SetDisplayButtonPrompt(bool bPrompt)
		{
			bool bPrev = m_bDisplayButtonPrompt;
			m_bDisplayButtonPrompt = bPrompt;
			return bPrev;
		}
		
		public Colour SetTextColour(Colour cColour)
		{
			Colour pPrevColour = m_cTextColour;
			m_cTextColour = cColour;
			return pPrevColour;
		}
        
		public void SetPickupSFX(SSoundEffect pSFX)
		{
			m_pPickupSFX = pSFX;
		}
        
////////////////////////////////////////////////////////////////////
		
		protected class CTutorialMarker
		{
			public CTutorialManager.CTutorialMarker	m_pNext;
			public uint 		m_nHash;
			public uint 		m_nResourceIndex;
			public int		m_nPosX;
			public int		m_nPosZ;
			
			/// <summary>
			/// Links the new node in front of pListHead, so the list runs from newest to oldest.
			/// </summary>
			public CTutorialMarker(uint nHash, uint nIndex, int nPosX, int nPosZ, CTutorialMarker pListHead)
			{
				m_pNext = pListHead;
				m_nHash = nHash;
				m_nResourceIndex = nIndex;
				m_nPosX = nPosX;
				m_nPosZ = nPosZ;
			}
		}
		
		//tutorial resource globals / locals:
		private const float TUTORIAL_BUTTON_PROMPT_TIME = 1.0f;
		private const uint TUTORIALS_SAVEDATA_VERSION = 1;
		
		//tutorial mananger:
		protected STutorialManagerResources m_pResources;
		protected uint m_nNumberOfTutorials;
		/// <summary>
		/// One byte per tutorial, indexed like apTutorials: zero while unseen, nonzero once seen.
		/// </summary>
		protected byte[] m_anTutorialSeen;
		protected uint m_nCurrentTutorial;
		protected uint m_nCurrentPage;
		protected float m_fDisplayTimer;
		protected float m_fButtonPromptTime;
		protected bool m_bDisplayFinished;
		protected bool m_bDisplayButtonPrompt;
		
		protected CSprite m_pTextPanel;
		protected CSprite m_pTutorialPanel;
		protected STexture m_pCurrentPanelTexture;
		protected CTextBox m_pTextBox;
		
		protected CTutorialManager.CTutorialMarker	m_pLevelMarkers;
		
		protected Galbenor.Colour m_cTextColour;
		protected Galbenor.Colour m_cPromptColour;
		protected Galbenor.SSoundEffect m_pPickupSFX;

		public static CTutorialManager g_TutorialManager = new CTutorialManager();
        
// Save game data methods

		public static uint GetSaveGameDataSize()
		{
			// calculate size of game data chunk

			uint size = 4;		// storing how many tutorials we have

			// The size leaves out the chunk header: five tutorials give 4 + 5 = 9 bytes, and with
			// no seen array only the 4-byte count remains.
			if (g_TutorialManager.m_anTutorialSeen != null) {
				// mirror size of tutorials seen array
				size += g_TutorialManager.m_nNumberOfTutorials;
				}			
			
			return(size);
		}
		
		public static System.Object WriteSaveGameData(SSaveGameChunkHeader pHeader, System.Object pData)
		{
			// The header is filled first so that nLength matches the body that follows, then
			// written as four uints.
			pHeader.nChunkID = (uint)ESaveGameType.ESAVEGAME_TUTORIALS;
			pHeader.nLength = GetSaveGameDataSize();
			pHeader.nVersion = TUTORIALS_SAVEDATA_VERSION;
			pHeader.nPad = 0;			

			System.IO.BinaryWriter pWriter = (System.IO.BinaryWriter)pData;
			pWriter.Write(pHeader.nChunkID);
			pWriter.Write(pHeader.nLength);
			pWriter.Write(pHeader.nVersion);
			pWriter.Write(pHeader.nPad);
		
			// write data
			if (g_TutorialManager.m_anTutorialSeen != null) {
				// The count is written as a uint ahead of one byte per tutorial. With no seen
				// array, a count of 0 keeps the body at the 4 bytes the size reported.
				pWriter.Write(g_TutorialManager.m_nNumberOfTutorials);

				for (uint i=0;i<g_TutorialManager.m_nNumberOfTutorials;i++) {
					pWriter.Write(g_TutorialManager.m_anTutorialSeen[i]);
					} 
				} else {
				pWriter.Write((uint)0);
				}

			
			// Returns the same writer it was given.
			return ((System.IO.BinaryWriter)pWriter);
		}
		
		public static void ReadSaveGameData(SSaveGameChunkHeader pHeader, System.Object pData)
		{
			System.IO.BinaryReader pReader = (System.IO.BinaryReader)pData;

			// read chunk header
			pHeader.nChunkID = pReader.ReadUInt32();
			pHeader.nLength = pReader.ReadUInt32();
			pHeader.nVersion = pReader.ReadUInt32();
			pHeader.nPad = pReader.ReadUInt32();

			// The header is always consumed, but the body is read only when the chunk ID and
			// version match; otherwise the body stays in the stream.
			if (pHeader.nChunkID == (uint)ESaveGameType.ESAVEGAME_TUTORIALS && pHeader.nVersion == TUTORIALS_SAVEDATA_VERSION ) {
				// read data
				uint nNumTutorials = pReader.ReadUInt32();

				// Without a seen array, the count is read but no flags are.
				if (g_TutorialManager.m_anTutorialSeen != null) {
					// The saved count is capped at the current tutorial count: a save with 8
					// entries read into 6 tutorials reads only the first 6 bytes. Entries past the
					// saved count keep their current values.
					if (nNumTutorials > g_TutorialManager.m_nNumberOfTutorials) {
						nNumTutorials = g_TutorialManager.m_nNumberOfTutorials;
					}
      	  
					for (uint i=0;i<nNumTutorials;i++) {
						g_TutorialManager.m_anTutorialSeen[i] = pReader.ReadByte();
						} 
					}
				}
		}
	}
}
