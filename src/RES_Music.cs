/*
 * Wraps CFG_Music.resource in an SMusicRes as m_pRes, set once at static initialization.
 */
namespace TelviLin
{
	public class RES_Music
	{
		public static SMusicRes resource;

		static RES_Music()
		{
			resource = new SMusicRes()
			{
				m_pRes = CFG_Music.resource,
			};
		}
	}
}
