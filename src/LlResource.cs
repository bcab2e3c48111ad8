/*
 * Resolves resource block names to resource objects that are built statically in code, so no file
 * is read at load time. Load returns the looked-up object, and LoadAsync hands the same object to
 * CResourceManager's callback.
 */
using System.Collections.Generic;

namespace TelviLin{
public class LlResource
{
	/// <summary>
	/// Keys must match the requested name exactly, because the dictionary uses the default
	/// case-sensitive string comparison.
	/// </summary>
	private static Dictionary<string, object> m_resourceMap = new Dictionary<string, object>()
	{
		{ "RES_Music.block", RES_Music.resource },
		{ "RES_Levels.block", RES_Levels.resource },
		{ "RES_Global.block", RES_Global.resource },
		{ "RES_Levels_11.block", RES_Levels_11.resource },
		{ "RES_Levels_12.block", RES_Levels_12.resource },
		{ "RES_Levels_13.block", RES_Levels_13.resource },
		{ "RES_Levels_14.block", RES_Levels_14.resource },
		{ "RES_Levels_15.block", RES_Levels_15.resource },
		{ "RES_Levels_01.block", RES_Levels_01.resource },
		{ "RES_Levels_02.block", RES_Levels_02.resource },
		{ "RES_Levels_03.block", RES_Levels_03.resource },
		{ "RES_Levels_04.block", RES_Levels_04.resource },
		{ "RES_Levels_05.block", RES_Levels_05.resource },
		{ "RES_Levels_06.block", RES_Levels_06.resource },
		{ "RES_Levels_07.block", RES_Levels_07.resource },
		{ "RES_Levels_08.block", RES_Levels_08.resource },
		{ "RES_Levels_09.block", RES_Levels_09.resource },
		{ "RES_Levels_10.block", RES_Levels_10.resource },
		{ "RES_Tutorials.block", RES_Tutorials.resource },
	};

	/// <summary>
	/// Calls the load callback at once; an unknown name calls back with null (file not found).
	/// The pool is not used.
	/// </summary>
	public static void LoadAsync(LLRESPOOL pPool, string pFilename, object pUser)
	{
		// Loading OpenBlock
		object pResFile = null;
		// An unknown name leaves pResFile as null instead of throwing.
		if (m_resourceMap.ContainsKey(pFilename))
		{
			pResFile = m_resourceMap[pFilename];
		}
		CResourceManager.ResourceBlockLoadCallback(pResFile, pUser);
	}

	public static object Load(LLRESPOOL pPool, string pFilename)
	{
		// Loading OpenBlock
		object pResFile = null;
		if (m_resourceMap.ContainsKey(pFilename))
		{
			pResFile = m_resourceMap[pFilename];
		}

		// Returns null for a name that is not in the map; pPool plays no part in the result.
		return pResFile;
	}
}

}
