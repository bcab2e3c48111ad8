/*
 * Saves and loads one binary file, /Documents/SAVEDATA.BIN, through shared static state.
 * GatherData writes a three-uint header and then chunks from four managers in a fixed order into a
 * memory stream. Write copies that stream to the file and disposes the writer and stream, so
 * GatherData must run before every Write. Read loads the whole file, reads the header and calls
 * the same four managers in the same order, so the write and read orders must stay matched.
 */
using System.IO;
using TelviLin;

namespace Galbenor {
    public class LlSaveGame
    {
        /// <summary>
        /// Holds the title strings, header values and the writer and stream that carry data from
        /// GatherData to Write.
        /// </summary>
        public static SSaveGameGlobal g_sSaveGameVar = new SSaveGameGlobal();
        private static string SAVEGAME_FILENAME = "SAVEDATA.BIN";

        public static void Initialise(string pTitleID, string pTitleName, uint nParentalLevel)
        {
            g_sSaveGameVar.pAutoSaveDesc = null;

            InitialisePS(pTitleID, pTitleName, nParentalLevel);
        }

        public static void InitialisePS(string pTitleID, string pTitleName, uint nParentalLevel)
        {
            g_sSaveGameVar.m_szTitleID = string.Copy(pTitleID);
            g_sSaveGameVar.m_szTitleName = string.Copy(pTitleName);
        }

        static void GatherData( SSaveGameDescription pSaveGameDesc )
        {
            uint nTotalSize = 0;
            uint nNumberOfChunks = 0;

            // The three header uints take 12 bytes.
            nTotalSize += sizeof(uint) + sizeof(uint) + sizeof(uint);
            
            nTotalSize += CPuzzleModeManager.GetSaveGameDataSize();
            nNumberOfChunks++;

            nTotalSize += CGameOptions.GetSaveGameDataSize();
            nNumberOfChunks++;

            // nTotalSize is only the initial capacity, and the MemoryStream grows if the chunks
            // write more.
            g_sSaveGameVar.m_memoryStream = new MemoryStream((int)nTotalSize);
            g_sSaveGameVar.m_bw = new BinaryWriter(g_sSaveGameVar.m_memoryStream);

            // Save values
            g_sSaveGameVar.pSaveGameData.nTotalSize = nTotalSize;
            g_sSaveGameVar.pSaveGameData.nNumberOfChunks = nNumberOfChunks;
            g_sSaveGameVar.pSaveGameData.nTitleID = GetTitleID();

            // The header is written as total size, chunk count and title ID, the order Read
            // expects.
            g_sSaveGameVar.m_bw.Write(g_sSaveGameVar.pSaveGameData.nTotalSize);
            g_sSaveGameVar.m_bw.Write(g_sSaveGameVar.pSaveGameData.nNumberOfChunks);
            g_sSaveGameVar.m_bw.Write(g_sSaveGameVar.pSaveGameData.nTitleID);

            
            SSaveGameChunkHeader chunkHeader = new SSaveGameChunkHeader();

            // Read must call the readers in exactly this order.
            CGameOptions.WriteSaveGameData(chunkHeader, g_sSaveGameVar.m_bw);

            CPuzzleModeManager.WriteSaveGameData(chunkHeader, g_sSaveGameVar.m_bw);

            CTutorialManager.WriteSaveGameData(chunkHeader, g_sSaveGameVar.m_bw);

            CInAppPurchaseManager.WriteSaveGameData(chunkHeader, g_sSaveGameVar.m_bw);


            // Flushing pushes the writer's buffered bytes into the stream before Write reads its
            // Length.
            g_sSaveGameVar.m_bw.Flush();
        }

        public static void StartAutoSave()
        {
            if (!g_sSaveGameVar.bSavingDisabled)
            {
                GatherData(g_sSaveGameVar.pAutoSaveDesc);

                Write(g_sSaveGameVar.pSaveGameData, g_sSaveGameVar.pAutoSaveDesc);
            }
        }

        public static void StartAutoLoad()
        {
            Read();
        }

        static void Write(SSaveGameHeader header, SSaveGameDescription desciption)
        {
            FileStream fs = File.Open("/Documents/" + SAVEGAME_FILENAME, FileMode.OpenOrCreate);
            // GetBuffer can be larger than the data, so only Length bytes are written.
            fs.Write(g_sSaveGameVar.m_memoryStream.GetBuffer(), 0, (int)g_sSaveGameVar.m_memoryStream.Length);
            
            fs.Flush();
            fs.Close();

            // The writer and stream are closed and nulled, so the next Write needs a fresh
            // GatherData.
            g_sSaveGameVar.m_bw.Close();
            g_sSaveGameVar.m_bw = null;

            g_sSaveGameVar.m_memoryStream.Close();
            g_sSaveGameVar.m_memoryStream = null;
        }

        static void Read()
        {
            string filePath = "/Documents/" + SAVEGAME_FILENAME;

            // With no file nothing is read, and all saved state keeps its current values.
            if (File.Exists(filePath))
            {
                FileStream fs = File.OpenRead(filePath);

                byte[] buffer = new byte[fs.Length];
                // The whole file is read with a single Read call into a buffer of the file's
                // length.
                fs.Read(buffer, 0, (int)fs.Length);
                fs.Close();

                MemoryStream ms = new MemoryStream(buffer);

                {
                    BinaryReader br = new BinaryReader(ms);
                    g_sSaveGameVar.pSaveGameData.nTotalSize = br.ReadUInt32();
                    g_sSaveGameVar.pSaveGameData.nNumberOfChunks = br.ReadUInt32();
                    g_sSaveGameVar.pSaveGameData.nTitleID = br.ReadUInt32();

                    SSaveGameChunkHeader chunkHeader = new SSaveGameChunkHeader();

                    CGameOptions.ReadSaveGameData(chunkHeader, br);

                    CPuzzleModeManager.ReadSaveGameData(chunkHeader, br);

                    CTutorialManager.ReadSaveGameData(chunkHeader, br);

                    CInAppPurchaseManager.ReadSaveGameData(chunkHeader, br);
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// The title ID written into every header is the constant 0.
        /// </summary>
        static uint GetTitleID()
        {
            return 0;
        }
    }

}
