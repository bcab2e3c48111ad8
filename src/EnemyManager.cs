/*
 * Keeps the enemy bookkeeping for a level: the spawn points, the world they belong to, and
 * counters for enemies alive, still to spawn and killed. GetRemainingEnemies and GetEnemiesKilled
 * answer from these counters. Spawn points are registered through AddSpawnPoint with an
 * SSpawnPointInfo that gives enemy type, spawn count, active limit, points and wait times. The
 * remaining classes carry spawn point and flag resources.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	//-------------------------------------------------------------------------------

	public class CEnemyManager
	{
		public CEnemyManager()
		{
			m_pSpawnPoints = null;
			m_nNumberOfSpawnPoints = 0;

			m_pWorld = null;
		}

		

		public void Initialise( CGridWorld pWorld )
		{
		}

		public void Update( float fTimeDelta )
		{
		}

		public void AddSpawnPoint( Galbenor.SShape pShape, SSpawnPointInfo pInfo, ref Matrix4 pmPos )
		{
		}


		public void InformOfNewEnemy()
		{
		}

		public void InformOfKilledEnemy( CBasicEnemy pKilled )
		{
		}


		public uint GetEnemiesKilled()
		{
			return m_nEnemiesKilled;
		}

		public uint GetRemainingEnemies()
		{
			// Counts enemies still to spawn plus those alive now: 5 waiting and 2 active gives 7.
			return m_nEnemiesToSpawn + m_nCurrentEnemyCount;
		}

		public uint GetNumberOfSpawnPoints()
		{
			return m_nNumberOfSpawnPoints;
		}

		public void PauseSpawning( float fPauseTime )
		{
		}

		public bool CheckObjectDestroyingSpawnPoint( CGridObject pObject, EGridDir ePushDir )
		{
			return false;
		}

		public void SetSpawnPointOverrideSettings( SSpawnPointOverrideInfo pOverride )
		{
		}


		protected CEnemySpawnPoint m_pSpawnPoints;
		protected uint m_nNumberOfSpawnPoints;

		protected CGridWorld m_pWorld;
		
		protected uint m_nCurrentEnemyCount;

		protected uint m_nEnemiesToSpawn;
		protected uint m_nEnemiesKilled;

		protected uint m_nEnemiesKilledByBarrels;
	};

	//-------------------------------------------------------------------------------

	public class SSpawnPointResources
	{
		public uint nShapeHash;

		public SSoundEffect pDestroySFX;
		public SParticleEffect pDestroyPFX;
		public SAttachedEffectsInfo pAttachedEffects;
		public SSoundEffect pAboutToSpawnSFX;
	}

	public class SSpawnPointInfo
	{
		public uint nHash;
		public uint eEnemyType;
		public uint nSpawnCount;
		public uint nMaxActiveCount;
		public int nPoints;
        public int nInitialWaitTime;
        public int nSpawnWaitTime;
    }


	/// <summary>
	/// Holds the same three settings as the nSpawnCount, nMaxActiveCount and nSpawnWaitTime fields
	/// of SSpawnPointInfo, and is what SetSpawnPointOverrideSettings accepts.
	/// </summary>
	public class SSpawnPointOverrideInfo
	{
		public uint nSpawnCount;
		public uint nMaxActiveCount;
		public int nSpawnWaitTime;
	}

	//-------------------------------------------------------------------------------

	public class SSpawnPointFlagResources
	{
		public Galbenor.SShape pShape;
		public SSoundEffect pRaiseSFX;
		public SSoundEffect pLowerSFX;

		public uint nMaxEnemyCount;
		public uint[] anFlagModelHashes;
	}

	//-------------------------------------------------------------------------------
}
