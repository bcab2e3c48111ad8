/*
 * Defines the sound and particle assets for sliding and ice blocks, and a grid object that keeps
 * sliding one square at a time in the direction it was pushed until something stops it. Push
 * checks the next square and either squashes what is there, refuses, or stores the direction in
 * m_ePushDir. Each Update then re-checks the tile under the block and the next square, and either
 * queues m_eNextMoveDir or ends the slide. A state machine in m_nState also sinks the block in
 * water or death tiles and lets it fall from the sky with one bounce. Virtual hooks let subclasses
 * change what happens on surface tiles, on blocked pushes, when the block stops and when it falls
 * into water.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// Shared assets for a sliding block. The constructor gets these by casting the type info's
	/// pData, so that data must be this type or a subclass.
	/// </summary>
	public class SSlidingBlockResourceData
	{
		public Galbenor.SSoundEffect		pSlideSFX;
		public Galbenor.SSoundEffect		pBridgeSFX;
		public Galbenor.SSoundEffect		pSplooshSFX;
		public Galbenor.SSoundEffect		pImpactSFX;

		public Galbenor.SParticleEffect		pSlidePFX;
		public Galbenor.SParticleEffect		pSplooshPFX;
	};

	/// <summary>
	/// Extra ice block assets. CIceBlock casts the same pData to this type, so ice block type info
	/// must carry this subclass.
	/// </summary>
	public class SIceBlockResourceData : SSlidingBlockResourceData
	{
		public Galbenor.SSoundEffect		pBreakSFX;
		public SSurfaceObjectInfo		pSurfaceObjInfo;
		public SSurfaceObjectInfo		pFloatingSurfaceObjInfo;

		public Galbenor.SParticleEffect		pBreakPFX;
		public Galbenor.SParticleEffect		pMeltPFX;
		public Galbenor.SParticleEffect		pSparklePFX;
		public Galbenor.SSoundEffect		pMeltSFX;

		/// <summary>
		/// Score given when the block shatters. Zero gives no score.
		/// </summary>
		public int						nPoints;
	};

	public class CSlidingBlock : CMoveableGridObject
	{
		/// <summary>
		/// Base states, stored in m_nState as a uint. CIceBlock starts numbering its own states at
		/// ESLIDING_BLOCK_STATE_END, so the two sets never overlap.
		/// </summary>
		protected enum ESlidingBlockState
		{
			ESBS_NORMAL = 0,
			ESBS_FALLING,
			ESBS_FALLING_FROM_SKY,
			ESLIDING_BLOCK_STATE_END
		};

		/// <summary>
		/// Direction of the current slide, or EGD_NONE when the block is not sliding. IsMoving and
		/// GetSlideDir report it.
		/// </summary>
		protected EGridDir							m_ePushDir;
		/// <summary>
		/// Channel handle of the looping slide sound. Zero means no slide sound is playing.
		/// </summary>
		protected uint								m_nSlideSound;
		/// <summary>
		/// Set when the slide sound starts. Update clears it once the block has fully stopped, so
		/// HandleStoppedSliding runs once per slide.
		/// </summary>
		protected bool								m_bSliding;
		protected Vector3							m_vSoundPos;
		protected Vector3							m_vShadowPos;
		protected uint								m_nState;
		/// <summary>
		/// Seconds since the state timer was last reset. Update adds each frame's delta.
		/// </summary>
		protected float								m_fStateTimer;
		protected float								m_fVelY;
		/// <summary>
		/// Whether the sky fall has already bounced off the ground once.
		/// </summary>
		protected bool								m_bBounced;
		/// <summary>
		/// True while the block is pushing into a squashable object. Countered only slows the block
		/// while this is set.
		/// </summary>
		protected bool								m_bSquashing;
		/// <summary>
		/// Grid X or Z at the start of the latest push, depending on the push axis. GetPushDistance
		/// measures from it.
		/// </summary>
		protected int								m_nPushStartPos;

		protected Galbenor.SParticleEffectObject		m_pSlideDustEffect;

		protected SSlidingBlockResourceData			m_pSlidingBlockResources;

		public CSlidingBlock(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_ePushDir = EGridDir.EGD_NONE;
			m_fMoveSpeed = 10.0f;
			m_nSlideSound = 0;
			m_bSliding = false;
			m_nState = 0u;
			m_fStateTimer = 0.0f;
			m_fVelY = 0.0f;
			m_bSquashing = false;

			m_pSlidingBlockResources = (SSlidingBlockResourceData)pInfo.pData;

			// Flags the block as pushable and as a block for filter checks.
			m_nFilter |= (uint)EGridObjectFilter.EGOF_PUSHABLE | (uint)EGridObjectFilter.EGOF_BLOCK;

			LlMath.Vector3Zero(out m_vShadowPos);
			LlMath.Vector3Zero(out m_vSoundPos);

			m_pSlideDustEffect = null;

			// The dust effect is created once and starts disabled. Update turns it on only while
			// the base mover has a move direction.
			if(m_pSlidingBlockResources.pSlidePFX != null)
			{
				m_pSlideDustEffect = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pSlidingBlockResources.pSlidePFX);
				Galbenor.LlParticleSystem.EnableEffect(m_pSlideDustEffect, false);
			}
		}

		public override void Delete()
		{
			if(m_nSlideSound != 0)
				Galbenor.LlSound.ChannelStop(m_nSlideSound);

			if(m_pSlideDustEffect != null)
			{
				Galbenor.LlParticleSystem.DestroyEffect(m_pSlideDustEffect);
				m_pSlideDustEffect = null;
			}

			// Base cleanup runs after the slide sound and dust effect are released.
			base.Delete();
		}

		~CSlidingBlock()
		{
		}

		/// <summary>
		/// Calls the base update first, then steps the state machine, then handles the end of a
		/// slide and moves the shape and effects to match.
		/// </summary>
		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			GetWorldPosition(out m_vSoundPos);

			m_fStateTimer += fTimeDelta;

			switch(m_nState)
			{
				case((uint)ESlidingBlockState.ESBS_NORMAL):
				{
					// While a slide is active, each frame decides whether the block continues,
					// squashes, stops or falls.
					if(m_ePushDir != EGridDir.EGD_NONE)
					{
						// The tile under the block is checked first, so water or death tiles end
						// the slide before any collision test.
						ETileType eType = m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], 0, 1);

						if(HandleSurfaceTileType(eType) == true)
						{
							//Used up the motion
						}
						else if(CheckCollision((uint)m_ePushDir) == true)
						{
							CGridObject pObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], (uint)m_ePushDir);
							
							eType = m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], (uint)m_ePushDir);

							// Deep snow prevents a squash even when the object is squashable.
							if(eType != ETileType.ETT_DEEP_SNOW && pObject != null && pObject.IsSquashable(m_ePushDir) == true)
							{
								pObject.Squash(this, m_ePushDir);
								// The block keeps moving into the square of the object it
								// squashed.
								m_eNextMoveDir = m_ePushDir;
								m_bSquashing = true;
							}
							else if(pObject != null && (pObject.GetFilter() & (uint)EGridObjectFilter.EGOF_BOSS) != 0)
							{
								// A boss in the way is hit, and the slide ends.
								Hit(pObject, m_ePushDir);
								OnHitObstruction();
								m_bSquashing = false;
							}
							else
							{
								// Any other obstruction ends the slide. If the obstruction is a
								// spawn point this block can destroy, the block is also marked
								// dead.
								if(CanDestroySpawnPoints() == true && m_pWorld.GetEnemyManager().CheckObjectDestroyingSpawnPoint(this, m_ePushDir) == true)
								{
									m_bDead = true;
								}

								OnHitObstruction();
								m_bSquashing = false;

								if(m_pSlidingBlockResources.pImpactSFX != null)
									PlaySoundEffect3D(m_pSlidingBlockResources.pImpactSFX);
							}
						}
						else
						{
							// The square is open, so the next move is queued while speed is above
							// 2.5. Countered lowers speed by 2.5 per call, so from 10, three calls
							// leave 2.5. The slide then ends once the current move finishes.
							if(m_fMoveSpeed > 2.5f)
								m_eNextMoveDir = m_ePushDir;
							else if(m_eMoveDir == EGridDir.EGD_NONE)
							{
								m_bSquashing = false;
								m_ePushDir = EGridDir.EGD_NONE;
							}
						}
					}
				}break;

				case((uint)ESlidingBlockState.ESBS_FALLING):
				{
					// Water or death fall. Velocity drops by 0.05 each update and is added to the
					// height. From height 0, the first three updates give -0.05, -0.15 and -0.3.
					m_fVelY -= 0.05f;
					m_fPosY += m_fVelY;

					// Below -2 the block has sunk. FallenIntoWater runs, which marks the block
					// dead by default, and a splash appears half a unit below the shape.
					if(m_fPosY < -2.0f)
					{
						FallenIntoWater();

						PlaySoundEffect3D(m_pSlidingBlockResources.pSplooshSFX);
						Galbenor.SParticleEffectObject pParticle = Galbenor.LlParticleSystem.CreateEffect(CGameManager.g_GameManager.GetParticleSystem(), m_pSlidingBlockResources.pSplooshPFX);
						pParticle.fEffectLifeTime = 0.25f;
						pParticle.mPos = m_pShape.GetShapeObject().mPosition;
						Vector3 v = pParticle.mPos.AxisW;
						v.Y -= 0.5f;
						pParticle.mPos.AxisW = v;
					}
				}break;

				case((uint)ESlidingBlockState.ESBS_FALLING_FROM_SKY):
				{
					// Sky fall uses a gravity of 10 units per second squared, with fall speed
					// capped at 20.
					m_fVelY -= 10.0f * fTimeDelta;

					if(m_fVelY < -20.0f)
						m_fVelY = -20.0f;

					m_fPosY += m_fVelY * fTimeDelta;

					// The first time the block reaches the ground it bounces back up at 2.5. The
					// second landing returns it to the normal state.
					if(m_fPosY < 0.0f)
					{
						m_fPosY = 0.0f;

						//Need to bounce upwards?
						if(m_bBounced == true)
						{
							m_nState = (uint)ESlidingBlockState.ESBS_NORMAL;
						}
						else
						{
							m_fVelY = 2.5f;
							m_bBounced = true;
						}
					}
					else if(m_fPosY < 1.5f && m_bBounced == false)
					{
						CGridObject	pObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], 0, 1);

						if(pObject != null && pObject.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], 0, 1) == true)
						{
							pObject.Hit(this, EGridDir.EGD_NONE);
							Hit(this, EGridDir.EGD_NONE);
						}
					}
					else
					{
						// Otherwise (above 1.5, or after the bounce), player 0 standing on this
						// square is flagged as in shadow.
						uint	nPlayer = 0;
						CPlayer	pPlayer = m_pWorld.GetPlayer(nPlayer);

						if(pPlayer != null && pPlayer.GetGridPosX() == m_anGridPos[0] && pPlayer.GetGridPosZ() == m_anGridPos[1])
						{
							pPlayer.SetInShadow();
						}
					}
				}break;
			}

			// Once both the current and the queued move are empty, the slide is over. This stops
			// the loop sound and runs HandleStoppedSliding once, guarded by m_bSliding.
			if(m_eMoveDir == EGridDir.EGD_NONE && m_eNextMoveDir == EGridDir.EGD_NONE)
			{
				if(m_bSliding == true)
				{
					if(m_nSlideSound != 0)
					{
						Galbenor.LlSound.ChannelStop(m_nSlideSound);
						m_nSlideSound = 0;
					}

					HandleStoppedSliding();

					m_bSliding = false;
				}
			}

			if(m_pSlideDustEffect != null)
			{
				if(m_eMoveDir != EGridDir.EGD_NONE)
					Galbenor.LlParticleSystem.EnableEffect(m_pSlideDustEffect, true);
				else
					Galbenor.LlParticleSystem.EnableEffect(m_pSlideDustEffect, false);
			}

			UpdateShapePosition();

			GetShadowPos(out m_vShadowPos);

			if(m_pSlideDustEffect != null)
				m_pSlideDustEffect.mPos = m_pShape.GetShapeObject().mPosition;
		}

		/// <summary>
		/// Starts a slide only when the block is idle in the normal state, with no push, move or
		/// queued move. Returns whether the push took effect.
		/// </summary>
		public override bool Push(EGridDir eDir, EGridObjectUser eUser)
		{
			bool	bPushed = false;

			if(m_nState == (uint)ESlidingBlockState.ESBS_NORMAL && m_ePushDir == EGridDir.EGD_NONE && m_eMoveDir == EGridDir.EGD_NONE && m_eNextMoveDir == EGridDir.EGD_NONE)
			{
				m_fMoveSpeed = 10.0f;

				m_eUser = eUser;

				switch(eDir)
				{
					case(EGridDir.EGD_LEFT):
					case(EGridDir.EGD_RIGHT):
					{
						// Other directions leave the recorded start position unchanged.
						m_nPushStartPos = m_anGridPos[0];
					}break;

					case(EGridDir.EGD_UP):
					case(EGridDir.EGD_DOWN):
					{
						m_nPushStartPos = m_anGridPos[1];
					}break;
				}

				if(CheckCollision((uint)eDir) == true)
				{
					CGridObject	pObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], (uint)eDir);

					// A squashable object in the way is squashed at once, and the slide heads into
					// its square.
					if(pObject != null && pObject.IsSquashable(eDir) == true)
					{
						pObject.Squash(this, eDir);
						m_ePushDir = eDir;
						bPushed = true;
					}
					else if(pObject != null && (pObject.GetFilter() & (uint)EGridObjectFilter.EGOF_BOSS) != 0)
					{
						// Bosses and other obstructions defer to HandlePushedAgainstObject. That
						// refuses by default, while CIceBlock shatters instead.
						bPushed = HandlePushedAgainstObject();
					}	
					else
					{
						if(CanDestroySpawnPoints() == true && m_pWorld.GetEnemyManager().CheckObjectDestroyingSpawnPoint(this, eDir) == true)
						{
							m_bDead = true;
							bPushed = true;
						}
						else
							bPushed = HandlePushedAgainstObject();
					}
				}
				else
				{
					m_ePushDir = eDir;
					bPushed = true;
				}

				// The looping slide sound starts only if a slide direction was set and no slide
				// sound is already playing. Update or Delete stops it.
				if(m_ePushDir != EGridDir.EGD_NONE)
				{
					if(m_nSlideSound == 0)
					{
						m_nSlideSound = PlaySoundEffect3D(m_pSlidingBlockResources.pSlideSFX, true, ref m_vSoundPos);
						m_bSliding = true;
					}
				}
			}

			return bPushed;
		}

		public override void Render()
		{
		}

		public virtual void OnHitObstruction()
		{
			m_ePushDir = EGridDir.EGD_NONE;
		}

		public override bool IsMoving()
		{
			// A pending slide counts as moving even when the base mover is idle between squares.
			return base.IsMoving() || (m_ePushDir != EGridDir.EGD_NONE);
		}

		/// <summary>
		/// Starts the sky fall from height fStartY. Update then drops the block, bounces it once
		/// and returns it to normal.
		/// </summary>
		public override void FallFromSky(float fStartY)
		{
			m_fPosY = fStartY;
			m_bBounced = false;
			m_nState = (uint)ESlidingBlockState.ESBS_FALLING_FROM_SKY;

			UpdateShapePosition();
		}

		public EGridDir GetSlideDir()
		{
			// Reports no slide while the block is falling or in a subclass state.
			return m_nState == (uint)ESlidingBlockState.ESBS_NORMAL ? m_ePushDir : EGridDir.EGD_NONE;
		}

		public override bool IsCollidable()
		{
			// Not collidable while falling from the sky, until the first bounce.
			return m_nState != (uint)ESlidingBlockState.ESBS_FALLING_FROM_SKY || m_bBounced == true;
		}

		public bool IsSquashing()
		{
			return m_bSquashing;
		}

		public override void UndoLastAction()
		{
			// Resets to a grounded, idle normal state before the base undo runs.
			m_nState = (uint)ESlidingBlockState.ESBS_NORMAL;

			m_ePushDir = EGridDir.EGD_NONE;
			m_eNextMoveDir = EGridDir.EGD_NONE;
			m_fVelY = 0.0f;
			m_fPosY = 0.0f;
			m_bSquashing = false;

			base.UndoLastAction();
		}

		public void Countered()
		{
			// Only slows the block while it is squashing and its speed is above 2.5. From 10,
			// three calls give 7.5, 5 and 2.5, and later calls do nothing.
			if(m_bSquashing == true && m_fMoveSpeed > 2.5f)
				m_fMoveSpeed -= 2.5f;
		}

		protected override bool CheckCollision(uint nDirFlags)
		{
			// The square is blocked if the grid reports a collision and there is either no object
			// or a blocking object whose main square is there. Failing that, walls, deep snow and
			// pickup tiles still block.
			if(m_pWorld.GetGridCollision(m_anGridPos[0], m_anGridPos[1], nDirFlags) == true)
			{
				CGridObject	pObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], nDirFlags);

				if(pObject == null)
					return true;

				if(pObject.IsPrimaryOccupiedSquare(m_anGridPos[0], m_anGridPos[1], nDirFlags) && (pObject.GetFilter() & (uint)EGridObjectFilter.EGOF_NONBLOCKING) == 0)
					return true;
			}

			switch(m_pWorld.GetGridTileType(m_anGridPos[0], m_anGridPos[1], nDirFlags))
			{
				case(ETileType.ETT_WALL):
				case(ETileType.ETT_DEEP_SNOW):
				case(ETileType.ETT_PICKUP):
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Returns true when the tile used up the motion. Water, water bridge and death tiles
		/// cancel the slide and start the falling state.
		/// </summary>
		protected virtual bool HandleSurfaceTileType(ETileType eType)
		{
			bool	bUsedUp = false;

			switch(eType)
			{
				case(ETileType.ETT_WATER):
				case(ETileType.ETT_WATER_BRIDGE):
				case(ETileType.ETT_DEATH):
				{
					m_ePushDir = EGridDir.EGD_NONE;
					m_eNextMoveDir = EGridDir.EGD_NONE;
					m_nState = (uint)ESlidingBlockState.ESBS_FALLING;
					m_fVelY = 0.0f;
					m_fStateTimer = 0.0f;
					bUsedUp = true;
				}break;
			}

			return bUsedUp;
		}

		protected virtual bool HandlePushedAgainstObject()
		{
			return false;
		}

		protected virtual void HandleStoppedSliding()
		{
		}

		protected virtual bool CanDestroySpawnPoints()
		{
			return true;
		}

		protected virtual void FallenIntoWater()
		{
			m_bDead = true;
		}

		/// <summary>
		/// Counts the squares travelled along the push axis since the push started. For example,
		/// starting at X 3 and now at X 7 gives 4. Returns 0 when there is no push direction.
		/// </summary>
		protected int GetPushDistance()
		{
			int nDistance = 0;

			switch(m_ePushDir)
			{
				case(EGridDir.EGD_LEFT):
				case(EGridDir.EGD_RIGHT):
				{
					nDistance = (int)LlMath.Abs(m_anGridPos[0] - m_nPushStartPos);
				}break;

				case(EGridDir.EGD_UP):
				case(EGridDir.EGD_DOWN):
				{
					nDistance = (int)LlMath.Abs(m_anGridPos[1] - m_nPushStartPos);
				}break;
			}

			return nDistance;
		}

		private void GetShadowPos(out Vector3 pvPosOut)
		{
			pvPosOut = Vector3.Zero;
		}
	};
}
