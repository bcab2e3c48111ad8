/*
 * Declares a boss grid object that adds nothing to the movable base. Also declares a manager that
 * tracks the active boss, its remaining lives, whether it was destroyed and whether it is the
 * final boss. Initialise must run first, because the constructor sets nothing.
 */
namespace TelviLin
{
	public class CBoss : CMoveableGridObject
	{
		public CBoss(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
		}
	}

	public class CBossManager
	{
		public CBossManager()
		{
		}

		public void Initialise(CGridWorld pWorld)
		{
			m_pWorld = pWorld;
			m_pBoss = null;
			m_nBossLives = 3;
			m_bBossDestroyed = false;
			m_bFinalBoss = false;
		}

		public void SetBoss(CBoss pBoss)
		{
			m_pBoss = pBoss;
		}

		public bool BossActive()
		{
			return m_pBoss != null;
		}

		public void InformBossDamaged()
		{
			// Lives stop at zero instead of wrapping the unsigned counter.
			if (m_nBossLives > 0)
				--m_nBossLives;
		}

		public void InformBossDestroyed()
		{
			m_bBossDestroyed = true;
		}

		public uint GetBossLives()
		{
			return m_nBossLives;
		}

		public bool GetBossDestroyed()
		{
			return m_bBossDestroyed;
		}

		public void SetBossLives(uint nLives)
		{
			m_nBossLives = nLives;
		}

		public void SetFinalBoss(bool bFinal)
		{
			m_bFinalBoss = bFinal;
		}

		public bool GetFinalBoss()
		{
			return m_bFinalBoss;
		}

		protected CGridWorld m_pWorld;
		protected CBoss m_pBoss;
		protected uint m_nBossLives;
		protected bool m_bBossDestroyed;
		protected bool m_bFinalBoss;
	}
}
