/*
 * Drives one player-controlled character on the grid world. Each Update reads a controller, then
 * moves the character in one of two ways: tapped input moves it by free sub-cell offsets, and
 * touch input queues grid moves for the base class. It then resolves bumps into enemies, deadly
 * objects and pushable blocks, and pushes whatever lies in the facing direction. Death runs as a
 * timed chain: Hit or Die picks a presentation in DoDeathAnim, UpdateDeathAnim waits and calls
 * DoDeathEffect, and the dying phase later sets m_bDead. Respawn, invincibility and counter-move
 * timers decide when the player can be hit, collided with or squashed. On being squashed, kills
 * and points go to the HUD, credited through m_eUser, which Hit copies from the attacker.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	/// <summary>
	/// Grid object for a player that adds EFILT_CAN_PUSH to its filter, can be squashed, and
	/// reports itself as no obstruction.
	/// </summary>
	public class CPlayer : CSquashableGridObject
	{
		/// <summary>
		/// Expects pInfo.pData to be an SPlayerResourceData, since the explicit cast throws
		/// otherwise. The player number starts at 0, and the base shape stays in use until
		/// SetPlayerNumber swaps it.
		/// </summary>
		public CPlayer( int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash )
		: base( nGridPosX, nGridPosZ, pInfo, pWorld, nHash )
		{
			m_pResources = (SPlayerResourceData)pInfo.pData;

			m_nFilter |= (uint)EGridObjectFilter.EFILT_CAN_PUSH;

			m_pController	= null;
			m_eFacingDir	= EGridDir.EGD_DOWN;
			m_fMoveSpeed	= 5.0f;
			m_nCurrentAnim	= 0;
			m_nPlayerNumber	= 0;
			m_fMoveDistance	= 0.0f;
			m_fCurrAnimPlayTime = 0.0f;
			m_bDirInput		= false;
			m_bHit			= false;
			m_bDying		= false;
			m_nInShadowCounter = 0;
			m_fSnowStepCounter	= 0.0f;
			m_pFreezeBlockShape = null;
			m_fCounterMoveTimer	= 0.0f;

			m_bDrawShadow = true;

			m_pShape.PlayAnimation( HASH_IDLE, 1 );
			m_nCurrentAnimHash = HASH_IDLE;

			m_fInvicibleTimer	= 0.0f;
			// -2 is already below the -1 stop value in Update, so a fresh player never counts
			// down, and IsActive and IsCollidable treat it as ready.
			m_fRespawnTimer		= -2.0f;
			m_bRespawning		= false;
			m_bStoppingBlock	= false;
			// Counts invincible frames after the respawn timer has passed 0; the respawn sound
			// plays when this reaches 0, on the fifth such frame.
			m_nRespawnSoundPlayed = 5;

			m_pWalkDustEffect		= null;
			m_pDeepSnowDustEffect	= null;

			// Dust effects start disabled; UpdateMovement switches each one on only while
			// m_fMoveDistance is above 0 on the matching ground.
			if ( m_pResources.pWalkingDust != null )
			{
				m_pWalkDustEffect	= LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pWalkingDust );
				LlParticleSystem.EnableEffect( m_pWalkDustEffect, false );
			}

			if ( m_pResources.pDeepSnowDust != null )
			{
				m_pDeepSnowDustEffect = LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pDeepSnowDust );
				LlParticleSystem.EnableEffect( m_pDeepSnowDustEffect, false );
			}

			// Places the model at its spawn cell before the first Update.
			UpdateShapePosition();
		}

		public override EGridObjectType	GetType()
		{
			return EGridObjectType.EGOT_PLAYER;
		}

		/// <summary>
		/// Per-frame step in this order: respawn timer, draw channel, death, invincibility, input,
		/// movement, pushes, facing, animation and shape position. While squashed,
		/// UpdateBeingSquashed replaces everything after the draw channel.
		/// </summary>
		public override void Update( float fTimeDelta )
		{
			// Respawning mode drains the timer at double speed, so 3.0 lasts 1.5 s. It returns
			// early until the timer runs out, then calls Respawn and carries on with the rest of
			// the frame.
			if ( m_fRespawnTimer > 0.0f && m_bRespawning )
			{
				m_fRespawnTimer -= fTimeDelta * 2.0f;

				if ( m_fRespawnTimer > 0.0f )
				{
					return;
				}
				else
				{
					Respawn();
				}
			}
			else if ( m_fRespawnTimer > -1.0f )
			{
				// Outside respawning mode the timer drains at normal speed and stops once at or
				// below -1; IsActive and IsCollidable turn true as it passes 0.
				m_fRespawnTimer -= fTimeDelta;
			}

			// SetInShadow sets this to 2, so the drop-shadow channel holds for two Updates after
			// the last call. A frozen player uses the ice channel; every other player uses the
			// default channel.
			if ( m_nInShadowCounter > 0 )
			{
				--m_nInShadowCounter;

				LlScene.LlRenderSceneNodeSetGroupID( m_pShapeSceneNode, (uint)EGridObjectDrawChannel.EGODC_DROP_SHADOW );
			}
			else if ( m_pFreezeBlockShape != null )
			{
				LlScene.LlRenderSceneNodeSetGroupID( m_pShapeSceneNode, (uint)EGridObjectDrawChannel.EGODC_IN_ICE_BLOCK );
			}
			else
			{
				LlScene.LlRenderSceneNodeSetGroupID( m_pShapeSceneNode, (uint)EGridObjectDrawChannel.EGODC_DEFAULT );
			}

			// While something is squashing the player, UpdateBeingSquashed does its own facing,
			// animation and positioning, and the normal flow is skipped.
			if( m_pSquashedByObject != null )
			{
				UpdateBeingSquashed( fTimeDelta );
			}
			else
			{
				// Cleared on each normal frame; in this class only UpdateBeingSquashed sets it, so
				// its push pose lasts only while squashed.
				m_bStoppingBlock = false;

				UpdateDeathAnim( fTimeDelta );

				if ( m_fInvicibleTimer > 0.0f )
				{
					m_fInvicibleTimer -= fTimeDelta;

					if ( m_fInvicibleTimer > 0.0f )
					{
						// Blink: parts show when the truncated timer×30 is odd, so they toggle
						// every 1/30 s. For example, 0.5 gives 15 (shown) and 0.49 gives 14
						// (hidden); once the timer runs out, all parts are forced back on.
						int n = (int)(m_fInvicibleTimer * 30.0f);
						m_pShape.EnableAllParts( n % 2 != 0 );
					}
					else
					{
						m_pShape.EnableAllParts(true);
					}

					// The respawn sound waits for the respawn timer to pass 0 and then for five
					// more invincible frames.
					if ( m_fRespawnTimer <= 0.0f )
					{
						if ( m_nRespawnSoundPlayed > 0 )
						{
							--m_nRespawnSoundPlayed;

							if ( m_nRespawnSoundPlayed == 0 )
							{
								CGameManager.g_GameManager.GetHUD(false).PlaySound( EGameHUDSFX.EGH_SFX_PLAYER_RESPAWN, false );
							}
						}
					}
				}
				// The touch option picks this frame's movement mode. 0 reads direct input and
				// moves by sub-cell offsets with c_bKeepMoving false; any other value feeds the
				// cell and offsets to touch input and lets base.Update move cell to cell.
				if ( m_pController != null && m_pWorld.IsPlaying() )
				{
					if( CGameOptions.g_GameOptions.GetTouchControls() == 0 )
					{
						c_bKeepMoving = false;
						m_pController.UpdateInput();

					}
					else
					{
						c_bKeepMoving = true;
						m_pController.UpdateTouchInput( m_pWorld, m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], m_afLocalOffset[(int)EGridDim.EGRIDDIM_X], m_afLocalOffset[(int)EGridDim.EGRIDDIM_Z] );

					}
				}

				UpdateMovement( fTimeDelta );

				// Runs down on every normal frame; while it is above 0, IsSquashable returns false
				// and UpdateAnimation shows the push pose.
				m_fCounterMoveTimer -= fTimeDelta;

				// Holding push while facing an ice block that slides toward the player opens a 0.5
				// s squash-immunity window. It is set only while the timer is below 1.
				if ( m_pController != null && m_pController.GetPush() && !m_bHit )
				{
					if ( CheckForIceBlocksPushedAtMeInDir( m_eFacingDir ) )
					{
						if ( m_fCounterMoveTimer < 1.0f )
						{
							m_fCounterMoveTimer = 0.5f;
						}
					}

					// Pushes the object in the adjacent facing cell, credited to this player's
					// user value. On success it plays the smash clip, counts a move, records the
					// action and shows a move marker at the object.
					CGridObject pObj = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], (uint)m_eFacingDir );

					if ( pObj != null )
					{
						EGridObjectUser eUser = (EGridObjectUser)m_nPlayerNumber;

						if( pObj.Push( m_eFacingDir, eUser ) )
						{
							PlayOneOffAnim( HASH_SMASH );
							m_pWorld.GetPlayerManager().IncrementPlayerMoves( m_nPlayerNumber );
							m_pWorld.RecordAction( this, pObj );

							Vector3 v;
							pObj.GetWorldPosition( out v );
							m_pWorld.GetHUD().AddMove( ref v );
						}
					}
				}

				// Facing angles about Y are up 0, right π/2, down π and left −π/2. m_fRotationY is
				// eased toward the target each frame, with factor 0.9 in keep-moving mode and 0.8
				// otherwise.
				float fRotationY = 0.0f;

				switch ( m_eFacingDir )
				{
				case EGridDir.EGD_LEFT:
					fRotationY = -EMath.PI_2;
					break;
				case EGridDir.EGD_RIGHT:
					fRotationY = EMath.PI_2;
					break;
				case EGridDir.EGD_UP:
					fRotationY = 0.0f;
					break;
				case EGridDir.EGD_DOWN:
					fRotationY = EMath.PI;
					break;
				}

				if ( c_bKeepMoving )
				{
					m_fRotationY = LlMath.LerpAngle( fRotationY, m_fRotationY, 0.9f );
				}
				else
				{
					m_fRotationY = LlMath.LerpAngle( fRotationY, m_fRotationY, 0.8f );
				}

				// Reads m_fMoveDistance and m_bPushing, which UpdateMovement has just set, so it
				// must run after it.
				UpdateAnimation( fTimeDelta );				

				UpdateShapePosition();			
			}
		}

		public override bool IsObstruction()
		{
			return false;
		}

		/// <summary>
		/// The direction is ignored; squashing is refused during invincibility and during the
		/// counter-move window.
		/// </summary>
		public override bool IsSquashable( EGridDir eSquashDir )
		{
			return m_fInvicibleTimer <= 0.0f && m_fCounterMoveTimer <= 0.0f;
		}

		/// <summary>
		/// Not collidable while the respawn timer is above 0 or once the dying phase has begun.
		/// </summary>
		public override bool IsCollidable()
		{
			return base.IsCollidable() && m_fRespawnTimer <= 0.0f && !m_bDying;
		}

		/// <summary>
		/// Ignored after a first hit or while invincible. m_eUser takes the attacker's user so
		/// OnSquashed can credit the kill; with a null pHitBy it keeps its previous value. m_bHit
		/// is set after DoDeathAnim because DoDeathAnim plays the die sound only while m_bHit is
		/// false.
		/// </summary>
		public override void Hit( CGridObject pHitBy = null, EGridDir eDir = EGridDir.EGD_NONE, uint nFlags = 0 )
		{
			if ( !m_bHit && m_fInvicibleTimer <= 0.0f )
			{
				if ( pHitBy != null )
				{
					m_eUser = pHitBy.GetUser();

					CBasicEnemy enemy = pHitBy.GetBasicEnemy();

					if ( enemy != null && m_pWorld.CheckValidGridObject( enemy ) )
					{
					}
				}				

				OnSquashed();

				m_fDeathTimer	= 0.0f;
				DoDeathAnim( nFlags );				
				m_bHit			= true;
			}
		}

		/// <summary>
		/// Starts an invincibility window of fTime seconds. Update blinks the model and counts the
		/// window down, and while it lasts Hit and squashing have no effect.
		/// </summary>
		public void SetInvincible( float fTime )
		{
			m_fInvicibleTimer = fTime;
		}

		public void SetController( CPlayerController pController )
		{
			m_pController = pController;
		}

		/// <summary>
		/// Player 0 keeps the base shape, 1 to 3 switch to the matching alternate shape, and other
		/// values switch nothing. m_eUser is cast from the number, and OnSquashed compares it back
		/// against m_nPlayerNumber. Idle is replayed so m_nCurrentAnimHash matches the clip that is
		/// playing.
		/// </summary>
		public void SetPlayerNumber( uint nPlayer )
		{
			m_nPlayerNumber = nPlayer;

			switch ( m_nPlayerNumber )
			{
			case 1:
				SwitchShape( m_pResources.pPlayer2Shape );
				break;
			case 2:
				SwitchShape( m_pResources.pPlayer3Shape );
				break;
			case 3:
				SwitchShape( m_pResources.pPlayer4Shape );
				break;
			}

			m_eUser = (EGridObjectUser)m_nPlayerNumber;

			m_pShape.PlayAnimation( HASH_IDLE, 1 );
			m_nCurrentAnimHash = HASH_IDLE;
		}

		public uint GetPlayerNumber()
		{
			return m_nPlayerNumber;
		}

		/// <summary>
		/// Only draws the drop-shadow decal at the render position, aligned to the ground normal.
		/// It is skipped while frozen or after respawn or death has turned the shadow off.
		/// </summary>
		public override void Render()
		{
			if ( m_pShape != null && m_pFreezeBlockShape == null && m_bDrawShadow )
			{
				Vector3 v;
				GetRenderPosition( out v );
				Vector3 v2;
				GetGroundNormal( out v2 );
				CDecalRenderer.g_DecalRenderer.RenderDecal( v, v, 0.25f, EDecalTypes.EDECAL_DROP_SHADOW, new Colour( 128, 255, 255, 255 ), v2 );
			}
		}

		/// <summary>
		/// Active means not hit, not dying, and no respawn countdown above 0.
		/// </summary>
		public bool IsActive()
		{
			return !m_bDying && !m_bHit && m_fRespawnTimer <= 0.0f;
		}

		public bool IsDying()
		{
			return m_bDying;
		}

		/// <summary>
		/// Must be repeated every frame the player should stay in shadow; the channel holds for two
		/// Updates after the last call.
		/// </summary>
		public void SetInShadow()
		{
			m_nInShadowCounter = 2;
		}

		/// <summary>
		/// Starts a 3 s countdown with the shadow hidden. With m_bRespawning false, Update drains
		/// it at normal speed and skips the early return; Respawn restores the shadow.
		/// </summary>
		public void SetRespawning()
		{
			m_fRespawnTimer	= 3.0f;
			m_bDrawShadow	= false;
			m_bRespawning	= false;
		}

		/// <summary>
		/// Same 3 s countdown as SetRespawning, but the shadow stays visible.
		/// </summary>
		public void SetShowPlayerNumber()
		{
			m_fRespawnTimer = 3.0f;
			m_bRespawning = false;
		}

		/// <summary>
		/// Clears the spawn cell by hitting whatever object occupies it, silently and without a
		/// death effect, then shows the model and its shadow again.
		/// </summary>
		public void Respawn()
		{
			CGridObject pObj = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z] );

			if ( pObj != null )
			{
				pObj.Hit( this, EGridDir.EGD_NONE, (uint)EGridHitFlags.EGHF_SILENT | (uint)EGridHitFlags.EGHF_NO_DEATH_EFFECT );
			}

			m_pShape.EnableAllParts( true );
			m_bDrawShadow = true;
		}

		/// <summary>
		/// Goes straight to the dying phase, because EGHF_NO_DEATH_EFFECT makes DoDeathAnim call
		/// DoDeathEffect. There is no kill scoring, since OnSquashed isn't called.
		/// </summary>
		public void RemoveFromGame()
		{
			m_fDeathTimer	= 0.0f;
			DoDeathAnim( (uint)EGridHitFlags.EGHF_NO_DEATH_EFFECT );
			m_bHit			= true;
		}

		public void SetFacingDir( EGridDir eDir )
		{
			m_eFacingDir = eDir;
		}

		/// <summary>
		/// Builds the model matrix: a Y rotation, then translation to the world position, then an
		/// optional reshape by the cell's surface object. The walking dust takes that matrix; the
		/// deep-snow dust gets it with M42 raised by 0.5, applied after the walking dust is
		/// assigned.
		/// </summary>
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Vector3 v;
			GetWorldPosition( out v );

			Matrix4 mX;
			LlMath.Matrix4SetIdentity( out mX );
			LlMath.Matrix4SetRotation( ref mX, 0.0f, m_fRotationY, 0.0f );
			LlMath.Matrix4SetTranslation( ref mX, ref v );

			CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z] );

			if ( pSurface != null )
			{
				pSurface.TransformPointOnSurface( out mX, ref mX );
			}

			m_pShape.SetPosition( ref mX );

			if ( m_pWalkDustEffect != null )
			{
				m_pWalkDustEffect.mPos = mX;
			}

			if ( m_pDeepSnowDustEffect != null )
			{
				mX.M42 += 0.5f;
				m_pDeepSnowDustEffect.mPos = mX;
			}
		}

		/// <summary>
		/// Returns true if the neighbour in nDirFlags blocks movement; the flags may combine two
		/// directions for a diagonal. On a colliding cell, an object blocks only if it isn't this
		/// player, isn't a pickup, has its primary cell there and has no collision-mask bits; an
		/// empty colliding cell blocks only outside the level. Everything else falls through to the
		/// tile test, where wall, water, water edge, water bridge and death tiles block.
		/// </summary>
		protected override bool CheckCollision( uint nDirFlags )
		{
			if( m_pWorld.GetGridCollision( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) )
			{
				CGridObject pObject = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags );

				if ( pObject != null )
				{
					if ( pObject != this &&
						!pObject.IsPickup() &&
						pObject.IsPrimaryOccupiedSquare( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags )
						&& ( pObject.GetFilter() & (uint)EGridObjectFilter.EFILT_COLLISION_MASK ) == 0 )
					{
					    return true;
					}
				}
				else if ( !m_pWorld.GetGridPosInLevel( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) )
			    {
					return true;
			    }
			}

			switch ( m_pWorld.GetGridTileType( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) )
			{
			case ETileType.ETT_WALL:
			case ETileType.ETT_WATER:
			case ETileType.ETT_WATER_EDGE:
			case ETileType.ETT_WATER_BRIDGE:
			case ETileType.ETT_DEATH:
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the neighbour if its primary cell is that square and it has
		/// EFILT_CAN_HIT_PLAYER; the explicit cast throws if such an object isn't a CBasicEnemy.
		/// </summary>
		protected CBasicEnemy CheckEnemy( uint nDirFlags )
		{
			CGridObject pObject = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags );

			if ( pObject != null && pObject.IsPrimaryOccupiedSquare( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) && ( pObject.GetFilter() & (uint)EGridObjectFilter.EFILT_CAN_HIT_PLAYER ) != 0 )
			{
			    return (CBasicEnemy)pObject;
			}

		    return null;
		}

		/// <summary>
		/// Returns a neighbour other than this player whose primary cell is that square and which
		/// carries EFILT_DEADLY_OBJECT, or null.
		/// </summary>
		protected CGridObject CheckHarmful( uint nDirFlags )
		{
			CGridObject pObject = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags );

			if ( pObject != null && pObject != this && pObject.IsPrimaryOccupiedSquare( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) && ( pObject.GetFilter() & (uint)EGridObjectFilter.EFILT_DEADLY_OBJECT ) != 0 )
			{
			    return pObject;
			}

		    return null;
		}

		/// <summary>
		/// Returns true for a pushable neighbour; UpdateMovement uses it only to pick the push
		/// pose.
		/// </summary>
		protected bool CheckPushable( uint nDirFlags )
		{
			CGridObject pObject = m_pWorld.GetObjectOnGrid( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags );

			if ( pObject != null && pObject!= this && pObject.IsPrimaryOccupiedSquare( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], nDirFlags ) && ( pObject.GetFilter() & (uint)EGridObjectFilter.EFILT_CAN_BE_PUSHED ) != 0 )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Kill accounting. If a different player caused the squash, n is the victim's kills / 4,
		/// capped at 5; the killer gains n+1, the victim loses n, and the killer scores 5000 points
		/// at the victim's spot. For example, 10 kills give n = 2 (killer +3, victim −2), and 30
		/// kills cap at 5 (+6, −5). Being squashed by oneself changes nothing. Any non-player cause
		/// costs the victim one kill when they have at least one, and nothing at 0 kills.
		/// </summary>
		protected override void OnSquashed()
		{
			if ( m_eUser == EGridObjectUser.EGOU_PLAYER_1 || m_eUser == EGridObjectUser.EGOU_PLAYER_2 || m_eUser == EGridObjectUser.EGOU_PLAYER_3 || m_eUser == EGridObjectUser.EGOU_PLAYER_4 )
			{
				uint nPlayer = (uint)m_eUser;

				if( m_nPlayerNumber != nPlayer )
				{
					int n = m_pWorld.GetHUD().GetKills(m_nPlayerNumber);
					n /= 4;
					if ( n > 5 )
					{
						n = 5;
					}
					m_pWorld.GetHUD().AddKill( nPlayer, (n + 1) );
					m_pWorld.GetHUD().AddKill( m_nPlayerNumber, -n );

					Vector3 v;
					GetWorldPosition( out v );

					m_pWorld.GetHUD().ScorePoints( m_eUser, 5000, ref v, true );
				}
			}
			else
			{
				int n = m_pWorld.GetHUD().GetKills(m_nPlayerNumber);

				if ( n > 1 )
				{
					n = 1;
				}

				m_pWorld.GetHUD().AddKill( m_nPlayerNumber, -n );
			}

		}

		/// <summary>
		/// Same path as RemoveFromGame: straight to the dying phase without scoring.
		/// </summary>
		protected override void Die()
		{
			m_fDeathTimer	= 0.0f;
			DoDeathAnim( (uint)EGridHitFlags.EGHF_NO_DEATH_EFFECT );
			m_bHit			= true;
		}

		protected void UpdateTouchMovement( float fTimeDelta )
		{
		}

		/// <summary>
		/// Moves the player for one frame and sets m_bDirInput, m_bPushing and m_fMoveDistance for
		/// animation and effects.
		/// </summary>
		protected void UpdateMovement( float fTimeDelta )
		{
		    // At speed 5 a capped frame moves at most 0.5 of a cell, so one frame crosses at most
		    // one cell boundary.
		    if ( fTimeDelta > 0.1f )
		    {
		        fTimeDelta = 0.1f;
		    }

			// In keep-moving mode the base class performs the grid move queued through
			// m_eNextMoveDir.
			if( c_bKeepMoving )
			{
				base.Update( fTimeDelta );
			}

			//update running state
			float[] anInputs = new float[2];

			// A hit player gets zero input and so stops.
			if ( !m_bHit && m_pController != null )
			{
				anInputs[ (int)EGridDim.EGRIDDIM_X ] = m_pController.GetMoveLeftRight();
				anInputs[ (int)EGridDim.EGRIDDIM_Z ] = m_pController.GetMoveUpDown();
			}
			else
			{
				anInputs[ (int)EGridDim.EGRIDDIM_X ] = 0.0f;
				anInputs[ (int)EGridDim.EGRIDDIM_Z ] = 0.0f;
			}

			// Holds at most one direction bit, since only one axis is chosen.
			uint nDirection = 0;

			// The dominant axis wins; a tie falls to the up/down branch.
			if ( LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_X ] ) > LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_Z ] ) )
			{
				// Uses a deadzone of 0.2; for example, x = −0.6 and z = 0.3 give left. Facing
				// changes even if the move is then blocked.
				if ( anInputs[ (int)EGridDim.EGRIDDIM_X ] < -0.2f )
				{
					nDirection |= (uint)EGridDir.EGD_LEFT;
					m_eFacingDir = EGridDir.EGD_LEFT;
				}
				else if ( anInputs[ (int)EGridDim.EGRIDDIM_X ] > 0.2f )
				{
					nDirection |= (uint)EGridDir.EGD_RIGHT;
					m_eFacingDir = EGridDir.EGD_RIGHT;
				}
			}
			else
			{
				if ( anInputs[ (int)EGridDim.EGRIDDIM_Z ] < -0.2f )
				{
					nDirection |= (uint)EGridDir.EGD_DOWN;
					m_eFacingDir = EGridDir.EGD_DOWN;
				}
				else if ( anInputs[ (int)EGridDim.EGRIDDIM_Z ] > 0.2f )
				{
					nDirection |= (uint)EGridDir.EGD_UP;
					m_eFacingDir = EGridDir.EGD_UP;
				}
			}

			float fMoveSpeed = m_fMoveSpeed;
			bool bOnDeepSnow = false;
			// Deep snow slows movement by 0.7 (5 becomes 3.5) and selects the snow dust and
			// footprints.
			ETileType eTileType = m_pWorld.GetGridTileType( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z] );

			if( eTileType == ETileType.ETT_DEEP_SNOW )
			{
				fMoveSpeed *= 0.7f;
				bOnDeepSnow = true;
			}

			float fDistScale = 1.0f;

			// Inputs become this frame's distances; for example, full stick at speed 5 and 1/60 s
			// gives about 0.083 of a cell.
			anInputs[ (int)EGridDim.EGRIDDIM_X ] *= fMoveSpeed * fTimeDelta / fDistScale;
			anInputs[ (int)EGridDim.EGRIDDIM_Z ] *= fMoveSpeed * fTimeDelta / fDistScale;

			// Reset each frame; only the tap-mode branches below set them again.
			m_bDirInput = false;
			m_bPushing = false;
			m_fMoveDistance = 0.0f;

			if ( nDirection != 0 )
			{
				// Keep-moving mode queues the direction only when the base allows a move and the
				// neighbour has no grid collision.
				if( c_bKeepMoving )
				{
					if( m_bCanMove )
					{
						EGridDir eDir = (EGridDir)nDirection;

						if ( !m_pWorld.GetGridCollision( m_anGridPos[(int)EGridDim.EGRIDDIM_X], m_anGridPos[(int)EGridDim.EGRIDDIM_Z], (uint)eDir ) )
						{
							m_eNextMoveDir = eDir;
						}
					}
				}
				else
				{
					// we must tap every time we want to move.
					m_bDirInput = true;

					// Set while corner alignment is still under way and the player sits exactly on
					// the other axis' centre; it suppresses the axis move for this frame.
					bool bNoAxisMovement = false;
					
					// align to grid
					if ( ( nDirection & (uint)EGridDir.EGD_LEFT ) != 0 || ( nDirection & (uint)EGridDir.EGD_RIGHT ) != 0 )
					{
						EGridDir eDir = ( nDirection & (uint)EGridDir.EGD_LEFT ) != 0 ? EGridDir.EGD_LEFT : EGridDir.EGD_RIGHT;

						// Moving sideways while off-centre in Z toward a blocked diagonal cell
						// first slides Z back toward 0 at full speed (not snow-slowed), clamping
						// at 0. For example, with Z = 0.3, up-left blocked and 1/60 s, Z becomes
						// about 0.217, and with X at 0 there is no sideways move yet.
						if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] > 0.0f && CheckCollision( (uint)eDir | (uint)EGridDir.EGD_UP ) )
						{
							m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] -= m_fMoveSpeed * fTimeDelta;

							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] < 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] = 0.0f;
							}
							else
							{
								bNoAxisMovement = m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] == 0.0f;
							}
						}
						else if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] < 0.0f && CheckCollision( (uint)eDir | (uint)EGridDir.EGD_DOWN ) )
						{
							m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] += m_fMoveSpeed * fTimeDelta;

							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] > 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] = 0.0f;
							}
							else
							{
								bNoAxisMovement = m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] == 0.0f;
							}
						}
					}
					else if ( ( nDirection & (uint)EGridDir.EGD_UP ) != 0 || ( nDirection & (uint)EGridDir.EGD_DOWN ) != 0 )
					{
						// Same alignment on X for vertical moves.
						EGridDir eDir = ( nDirection & (uint)EGridDir.EGD_UP ) != 0 ? EGridDir.EGD_UP : EGridDir.EGD_DOWN;

						if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] > 0.0f && CheckCollision( (uint)eDir | (uint)EGridDir.EGD_RIGHT ) )
						{
							m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] -= m_fMoveSpeed * fTimeDelta;

							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] < 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] = 0.0f;
							}
							else
							{
								bNoAxisMovement = m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] == 0.0f;
							}
						}
						else if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] < 0.0f && CheckCollision( (uint)eDir | (uint)EGridDir.EGD_LEFT ) )
						{
							m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] += m_fMoveSpeed * fTimeDelta;

							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] > 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] = 0.0f;
							}
							else
							{
								bNoAxisMovement = m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] == 0.0f;
							}
						}
					}

					// For each direction there are three cases. Past the cell centre on the far
					// side, the player moves freely and clamps at the centre if the next cell
					// blocks. At or before the centre with the next cell free, the player moves
					// and steps into the next cell past half a cell, shifting the offset by 1.
					// Otherwise the code reacts to whatever blocks.
					if ( !bNoAxisMovement )
					{
						//left right
						if ( ( nDirection & (uint)EGridDir.EGD_LEFT ) != 0 )
						{
							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] > 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] += anInputs[ (int)EGridDim.EGRIDDIM_X ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_X ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] < 0.0f && CheckCollision( (uint)EGridDir.EGD_LEFT ) )
								{
									// edge of our grid
									m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] = 0.0f;
								}
							}
							else if ( !CheckCollision( (uint)EGridDir.EGD_LEFT ) )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] += anInputs[ (int)EGridDim.EGRIDDIM_X ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_X ] );

								// For example, offset −0.45 plus a step of −0.1 gives −0.55, so
								// the cell X drops by 1 and the offset becomes 0.45.
								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] < -0.5f )
								{
									--( m_anGridPos[ (int)EGridDim.EGRIDDIM_X ] );
									++( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] );
								}
							}
							else
							{
								// When blocked, an invincible player lands a silent hit on an
								// enemy; otherwise the enemy's HitPlayer runs with the opposite
								// direction. Without an enemy, a deadly object hits this player,
								// and a pushable object only flags the push pose.
								CBasicEnemy pEnemy = CheckEnemy( (uint)EGridDir.EGD_LEFT );

								if ( pEnemy != null )
								{
									if( m_fInvicibleTimer > 0.0f )
									{
										pEnemy.Hit( this, EGridDir.EGD_LEFT, (uint)EGridHitFlags.EGHF_SILENT );
									}
									else
									{
										pEnemy.HitPlayer( this, EGridDir.EGD_RIGHT );
									}
								}
								else
								{
									CGridObject pObject = CheckHarmful( (uint)EGridDir.EGD_LEFT );

									if ( pObject != null )
									{
										Hit( pObject, EGridDir.EGD_RIGHT );
									}

									if ( CheckPushable( (uint)EGridDir.EGD_LEFT ) )
									{
										m_bPushing = true;
									}
								}
							}
						}
						else if ( ( nDirection & (uint)EGridDir.EGD_RIGHT ) != 0 )
						{
							// Mirror of the left case, with signs reversed.
							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] < 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] += anInputs[ (int)EGridDim.EGRIDDIM_X ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_X ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] > 0.0f && CheckCollision( (uint)EGridDir.EGD_RIGHT ) )
								{
									// edge of our grid
									m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] = 0.0f;
								}
							}
							else if ( !CheckCollision( (uint)EGridDir.EGD_RIGHT ) )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] += anInputs[ (int)EGridDim.EGRIDDIM_X ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_X ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] > 0.5f )
								{
									++( m_anGridPos[ (int)EGridDim.EGRIDDIM_X ] );
									--( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_X ] );
								}
							}
							else
							{
								CBasicEnemy pEnemy = CheckEnemy( (uint)EGridDir.EGD_RIGHT );

								if ( pEnemy != null )
								{
									if( m_fInvicibleTimer > 0.0f )
									{
										pEnemy.Hit( this, EGridDir.EGD_RIGHT, (uint)EGridHitFlags.EGHF_SILENT );
									}
									else
									{
										pEnemy.HitPlayer( this, EGridDir.EGD_LEFT );
									}
								}
								else
								{
									CGridObject pObject = CheckHarmful( (uint)EGridDir.EGD_RIGHT );

									if ( pObject != null )
									{
										Hit( pObject, EGridDir.EGD_LEFT );
									}

									if ( CheckPushable( (uint)EGridDir.EGD_RIGHT ) )
									{
										m_bPushing = true;
									}
								}
							}
						}

						//up down
						if ( ( nDirection & (uint)EGridDir.EGD_UP ) != 0 )
						{
							// Up and down follow the same pattern on Z: up moves positive, down
							// negative.
							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] < 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] += anInputs[ (int)EGridDim.EGRIDDIM_Z ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_Z ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] > 0.0f && CheckCollision( (uint)EGridDir.EGD_UP ) )
								{
									// edge of our grid
									m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] = 0.0f;
								}
							}
							else if ( !CheckCollision( (uint)EGridDir.EGD_UP ) )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] += anInputs[ (int)EGridDim.EGRIDDIM_Z ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_Z ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] > 0.5f )
								{
									++( m_anGridPos[ (int)EGridDim.EGRIDDIM_Z ] );
									--( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] );
								}
							}
							else
							{
								CBasicEnemy pEnemy = CheckEnemy( (uint)EGridDir.EGD_UP );

								if ( pEnemy != null )
								{
									if( m_fInvicibleTimer > 0.0f )
									{
										pEnemy.Hit( this, EGridDir.EGD_UP, (uint)EGridHitFlags.EGHF_SILENT );
									}
									else
									{
										pEnemy.HitPlayer( this, EGridDir.EGD_DOWN );
									}
								}
								else
								{
									CGridObject pObject = CheckHarmful( (uint)EGridDir.EGD_UP );

									if ( pObject != null )
									{
										Hit( pObject, EGridDir.EGD_DOWN );
									}

									if ( CheckPushable( (uint)EGridDir.EGD_UP ) )
									{
										m_bPushing = true;
									}
								}
							}
						}
						else if ( ( nDirection & (uint)EGridDir.EGD_DOWN ) != 0 )
						{
							if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] > 0.0f )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] += anInputs[ (int)EGridDim.EGRIDDIM_Z ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_Z ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] < 0.0f && CheckCollision( (uint)EGridDir.EGD_DOWN ) )
								{
									// edge of our grid
									m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] = 0.0f;
								}
							}
							else if ( !CheckCollision( (uint)EGridDir.EGD_DOWN ) )
							{
								m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] += anInputs[ (int)EGridDim.EGRIDDIM_Z ];
								m_fMoveDistance = LlMath.Fabs( anInputs[ (int)EGridDim.EGRIDDIM_Z ] );

								if ( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] < -0.5f )
								{
									--( m_anGridPos[ (int)EGridDim.EGRIDDIM_Z ] );
									++( m_afLocalOffset[ (int)EGridDim.EGRIDDIM_Z ] );
								}
							}
							else
							{
								CBasicEnemy pEnemy = CheckEnemy( (uint)EGridDir.EGD_DOWN );

								if ( pEnemy != null )
								{
									if( m_fInvicibleTimer > 0.0f )
									{
										pEnemy.Hit( this, EGridDir.EGD_DOWN, (uint)EGridHitFlags.EGHF_SILENT );
									}
									else
									{
										pEnemy.HitPlayer( this, EGridDir.EGD_UP );
									}
								}
								else
								{
									CGridObject pObject = CheckHarmful( (uint)EGridDir.EGD_DOWN );

									if ( pObject != null )
									{
										Hit( pObject, EGridDir.EGD_UP );
									}

									if ( CheckPushable( (uint)EGridDir.EGD_DOWN ) )
									{
										m_bPushing = true;
									}
								}
							}
						}
					}				
				}
			}		

			// Dust shows only when this frame moved in tap mode; the keep-moving override below
			// comes after this, so it doesn't affect the dust.
			if( m_pWalkDustEffect != null )
			{
				LlParticleSystem.EnableEffect( m_pWalkDustEffect, m_fMoveDistance > 0.0f && !bOnDeepSnow );
			}

			if ( m_pDeepSnowDustEffect != null )
			{
				LlParticleSystem.EnableEffect( m_pDeepSnowDustEffect, m_fMoveDistance > 0.0f && bOnDeepSnow );
			}

			// In keep-moving mode any base-class move in progress counts as distance 1, which
			// drives the walk clip and footprints.
			if ( c_bKeepMoving )
			{
				if ( m_eMoveDir != EGridDir.EGD_NONE )
				{
					m_fMoveDistance = 1.0f;
				}
			}

			// Drops a footprint every 0.5 of distance on deep snow. At speed 3.5 and 1/60 s that
			// is about every 9 frames, while the keep-moving value of 1 adds one every frame.
			if ( m_fMoveDistance > 0.0f && bOnDeepSnow )
			{
				m_fSnowStepCounter	-= m_fMoveDistance;

				if ( m_fSnowStepCounter <= 0.0f )
				{
					Vector3 v;
					GetWorldPosition( out v );

					CEffectManager.g_EffectManager.AddSnowStep( ref v, m_pWorld.GetRenderScene() );

					m_fSnowStepCounter	= 0.5f;
				}
			}
		}

		/// <summary>
		/// Plays a clip with 0 as the second argument, where idle and state clips pass 1. Its
		/// handle goes into m_nActionAnim, which keeps UpdateAnimation from replacing the clip
		/// until it nears its end.
		/// </summary>
		protected void PlayOneOffAnim( uint nAnimHash )
		{
			m_nCurrentAnim			= m_nActionAnim = m_pShape.PlayAnimation( nAnimHash, 0 );
			m_fCurrAnimPlayTime		= 0.0f;
			m_nCurrentAnimHash		= nAnimHash;
		}

		/// <summary>
		/// Picks the state clip, changing nothing within 0.15 s of the last switch or once hit, so
		/// death clips stay. A one-off clip is released when within 0.15 of finishing. Priority
		/// runs from stopping a block, to moving (walk), to pushing or the counter window (push),
		/// to idle; a clip restarts only when the choice changes.
		/// </summary>
		protected void UpdateAnimation( float fTimeDelta )
		{
			m_fCurrAnimPlayTime += fTimeDelta;

			if ( m_fCurrAnimPlayTime > 0.15f && !m_bHit )
			{
				if ( m_nActionAnim != 0 && m_pShape.IsAnimationFinishing( m_nActionAnim, 0.15f ) )
				{
					m_nCurrentAnim = m_nActionAnim = 0;
				}

				if ( m_nActionAnim == 0 )
				{
					uint nNextAnimationHash = HASH_IDLE;

					if ( m_bStoppingBlock )
					{
						nNextAnimationHash = HASH_PUSH;
					}
					else if ( m_fMoveDistance > 0.0f )
					{
						nNextAnimationHash = HASH_WALK;
					}
					else
					{
						if ( m_bPushing || m_fCounterMoveTimer > 0.0f )
						{
							nNextAnimationHash = HASH_PUSH;
						}
					}

					if ( m_nCurrentAnimHash != nNextAnimationHash )
					{
						m_nCurrentAnimHash		= nNextAnimationHash;
						m_nCurrentAnim			= m_pShape.PlayAnimation( m_nCurrentAnimHash, 1, 1.0f, 1.0f, 0.15f );
						m_fCurrAnimPlayTime		= 0.0f;
					}
				}
			}
		}

		/// <summary>
		/// Chooses the death presentation from the hit flags and sets m_fDeathAnimTime, how long
		/// UpdateDeathAnim waits before DoDeathEffect. Fire or burn gives the burnt shape, clip and
		/// particles for 2 s. An enemy pauses the current clip and encases the player in an ice
		/// block for 1 s. No-death-effect calls DoDeathEffect at once; anything else plays the hit
		/// clip for 2 s.
		/// </summary>
		protected void DoDeathAnim( uint nHitFlags )
		{
			m_fDeathAnimTime = 1.0f;

			if ( ( nHitFlags & (uint)EGridHitFlags.EGHF_KILL_FIRE ) != 0 || ( nHitFlags & (uint)EGridHitFlags.EGHF_KILL_BURN ) != 0 )
			{
				SwitchShape( m_pResources.pFrazzledShape );

				PlayOneOffAnim( HASH_BURNT );

				SParticleEffectObject pEffect = LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pFrazzledPFX );
				pEffect.mPos = m_pShape.GetShapeObject().mPosition;
				pEffect.mPos.M42 += 0.5f;
				pEffect.fEffectLifeTime = 1.0f;

				PlaySoundEffect3D( m_pResources.pFrazzledSFX );
				m_fDeathAnimTime = 2.0f;
			}
			else if ( ( nHitFlags & (uint)EGridHitFlags.EGHF_KILL_ENEMY ) != 0 )
			{
				if( m_nCurrentAnim != 0 )
				{
					m_pShape.SetAnimationSpeed( m_nCurrentAnim, 0.0f );
				}

				m_pFreezeBlockShape = new CShapeObject( m_pResources.pIceBlockShape, (uint)EMoaiRenderPass.EMOAI_PASS_LIT_3D );
				m_pFreezeBlockShape.PlayAnimation( HASH_IDLE, 0 ); 
				m_pFreezeBlockShape.GetShapeObject().nPriorityBase = CRenderPriorities.IceBlockLayerPriority( (uint)m_anGridPos[(int)EGridDim.EGRIDDIM_Z] );
				m_pFreezeBlockShape.SetPosition( ref m_pShape.GetShapeObject().mPosition );
				PlaySoundEffect3D( m_pResources.pFrozenSFX );
				m_fDeathAnimTime = 1.0f;
			}
			else if ( ( nHitFlags & (uint)EGridHitFlags.EGHF_NO_DEATH_EFFECT ) != 0 )
			{
				DoDeathEffect();
			}
			else
			{
				PlayOneOffAnim( HASH_HIT );
				m_fDeathAnimTime = 2.0f;
			}

			if ( CGameManager.g_GameManager.PlayingBossLevel() )
			{
				PlaySoundEffect3D( m_pResources.pBossDieSFX );
			}

			// The die sound plays only while m_bHit is still false, which is why every caller sets
			// it after this call; the grunt plays every time.
			if ( !m_bHit )
			{
				LlSound.PlayEffect( m_pResources.pDieSFX );
			}

			PlaySoundEffect3D( m_pResources.pGruntSFX );
		}

		/// <summary>
		/// Runs in two phases. While hit, it waits m_fDeathAnimTime, shatters any ice block, then
		/// calls DoDeathEffect, which starts the dying phase. While dying, it waits 3 s in story
		/// mode or 1 s otherwise and sets m_bDead; for example, an enemy kill in story mode means 1
		/// s frozen, the shatter, then 3 s more.
		/// </summary>
		protected void UpdateDeathAnim( float fTimeDelta )
		{
			if ( m_bDying )
			{
				m_fDeathTimer += fTimeDelta;

				float fDelay = CGameManager.g_GameManager.GetGameMode() == EGameMode.EGAMEMODE_STORY ? 3.0f : 1.0f;

				if ( m_fDeathTimer > fDelay )
				{
					m_bDead = true;
				}
			}
			else if ( m_bHit )
			{
				m_fDeathTimer += fTimeDelta;

				if ( m_fDeathTimer > m_fDeathAnimTime )
				{
					if ( m_pFreezeBlockShape != null )
					{
						m_pFreezeBlockShape.PlayAnimation( HASH_EXPLODE, 0 );
						m_pShape.EnableAllParts( false );
						m_bDrawShadow = false;
						PlaySoundEffect3D( m_pResources.pIceBreakSFX );

						SParticleEffectObject pEffect = LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pIceBreakPFX );
						pEffect.mPos = m_pShape.GetShapeObject().mPosition;
						pEffect.mPos.M42 += 0.5f;
						pEffect.fEffectLifeTime = 0.2f;
					}

					DoDeathEffect();
				}
			}
		}

		/// <summary>
		/// Hides the model, spawns the squash particles 0.5 up on M42 with a 0.2 s life, and starts
		/// the dying phase with a fresh timer.
		/// </summary>
		protected void DoDeathEffect()
		{
			m_pShape.EnableAllParts( false );

			SParticleEffectObject pEffect = LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pResources.pSquashedPFX );
			pEffect.mPos = m_pShape.GetShapeObject().mPosition;
			pEffect.mPos.M42 += 0.5f;
			pEffect.fEffectLifeTime = 0.2f;

			m_bDrawShadow	= false;
			m_bDying		= true;
			m_fDeathTimer	= 0.0f;
		}

		/// <summary>
		/// Walks cell by cell from the neighbour in eDir while the position stays in the level,
		/// returning the first object found, or null at the level edge.
		/// </summary>
		protected CGridObject FindFirstObjectInDirection( EGridDir eDir )
		{
			CGridObject pRetVal	= null;
			int nGridPosX		= m_anGridPos[(int)EGridDim.EGRIDDIM_X];
			int nGridPosZ		= m_anGridPos[(int)EGridDim.EGRIDDIM_Z];
			int nOffsetX		= 0;
			int nOffsetZ		= 0;

			switch( eDir )
			{
				case EGridDir.EGD_LEFT:
					nOffsetX = -1;
					break;
				case EGridDir.EGD_RIGHT:
					nOffsetX = 1;
					break;
				case EGridDir.EGD_UP:
					nOffsetZ = 1;
					break;
				case EGridDir.EGD_DOWN:
					nOffsetZ = -1;
					break;
			}

			nGridPosX += nOffsetX;
			nGridPosZ += nOffsetZ;

			while( m_pWorld.GetGridPosInLevel( nGridPosX, nGridPosZ ) )
			{
				pRetVal = m_pWorld.GetObjectOnGrid( nGridPosX, nGridPosZ );

			    if ( pRetVal != null )
			    {
			        break;
			    }

			    nGridPosX += nOffsetX;
			    nGridPosZ += nOffsetZ;
			}

			return pRetVal;
		}

		/// <summary>
		/// Returns true when the first object in eDir is an ice block sliding the opposite way,
		/// toward the player; for example, facing right with a block sliding left.
		/// </summary>
		protected bool CheckForIceBlocksPushedAtMeInDir( EGridDir eDir )
		{
			CGridObject pObject	= FindFirstObjectInDirection( eDir );

			if ( pObject != null && pObject.GetType() == EGridObjectType.EGOT_ICE_BLOCK )
			{
				CIceBlock pIceBlock	= (CIceBlock)pObject;
				EGridDir eBlockDir	= pIceBlock.GetSlideDir();

				if ( eBlockDir != EGridDir.EGD_NONE )
				{
					EGridDir eBadDir = EGridDir.EGD_NONE;

					switch( eDir )
					{
						case EGridDir.EGD_LEFT:
							eBadDir = EGridDir.EGD_RIGHT;
							break;
						case EGridDir.EGD_RIGHT:
							eBadDir = EGridDir.EGD_LEFT;
							break;
						case EGridDir.EGD_UP:
							eBadDir = EGridDir.EGD_DOWN;
							break;
						case EGridDir.EGD_DOWN:
							eBadDir = EGridDir.EGD_UP;
							break;
					}

					if ( eBlockDir == eBadDir )
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Squash path. The player turns to face the squashing object, by X difference first and by
		/// Z only in the same column, keeping the facing if both share a cell. Rotation eases at
		/// 0.7, and the player may counter a sliding block.
		/// </summary>
		protected void UpdateBeingSquashed( float fTimeDelta )
		{
			int nOffsetX = m_pSquashedByObject.GetGridPosX() - m_anGridPos[(int)EGridDim.EGRIDDIM_X];

			if ( nOffsetX > 0 )
			{
				m_eFacingDir = EGridDir.EGD_RIGHT;
			}
			else if ( nOffsetX < 0 )
			{
				m_eFacingDir = EGridDir.EGD_LEFT;
			}
			else
			{
				int nOffsetZ = m_pSquashedByObject.GetGridPosZ() - m_anGridPos[(int)EGridDim.EGRIDDIM_Z];

				if ( nOffsetZ > 0 )
				{
					m_eFacingDir = EGridDir.EGD_UP;
				}
				else if ( nOffsetZ < 0 )
				{
					m_eFacingDir = EGridDir.EGD_DOWN;
				}
			}

			float fRotationY = 0.0f;
		
			switch ( m_eFacingDir )
			{
			case EGridDir.EGD_LEFT:
				fRotationY = -EMath.PI_2;
				break;
			case EGridDir.EGD_RIGHT:
				fRotationY = EMath.PI_2;
				break;
			case EGridDir.EGD_UP:
				fRotationY = 0.0f;
				break;
			case EGridDir.EGD_DOWN:
				fRotationY = EMath.PI;
				break;
			}

			m_fRotationY = LlMath.LerpAngle( fRotationY, m_fRotationY, 0.7f );

			// Both filter bits are required. Input is read with UpdateInput regardless of the
			// touch option; pressing push calls Countered on the block and sets m_bStoppingBlock
			// for the push pose.
			if ( ( m_pSquashedByObject.GetFilter() & ( (uint)EGridObjectFilter.EFILT_CAN_BE_PUSHED | (uint)EGridObjectFilter.EFILT_SLIDING_BLOCK ) ) == ( (uint)EGridObjectFilter.EFILT_CAN_BE_PUSHED | (uint)EGridObjectFilter.EFILT_SLIDING_BLOCK ) )
			{
				if ( m_pController != null && m_pWorld.IsPlaying() )
				{
					m_pController.UpdateInput();

					if ( m_pController.GetPush() )
					{
						CSlidingBlock pBlock = (CSlidingBlock)m_pSquashedByObject;

						pBlock.Countered();
						m_bStoppingBlock = true;
					}
				}
			}

			// The base update and UpdateSquashed advance the squash before animation and
			// positioning use the result.
			base.Update( fTimeDelta );

			UpdateSquashed();

			UpdateAnimation( fTimeDelta );

			UpdateShapePosition();
		}

        /// <summary>
        /// Animation keys hashed from clip names with string.GetHashCode and passed to
        /// PlayAnimation.
        /// </summary>
        uint HASH_WALK = (uint)"WALK".GetHashCode();
        uint HASH_IDLE = (uint)"IDLE".GetHashCode();
        uint HASH_IDLE02 = (uint)"IDLE02".GetHashCode();
        uint HASH_SQUASHED = (uint)"SQUASHED".GetHashCode();
        uint HASH_PUSH = (uint)"PUSH".GetHashCode();
        uint HASH_SMASH = (uint)"SMASH".GetHashCode();
        uint HASH_HIT = (uint)"HIT".GetHashCode();
        uint HASH_BURNT = (uint)"BURNT".GetHashCode();
        uint HASH_EXPLODE = (uint)"EXPLODE".GetHashCode();
		const bool c_bSnapToGrid			= false;
		/// <summary>
		/// Per-instance despite its prefix. Update sets it from the touch option whenever a
		/// controller is attached and the world is playing, and it selects between the two movement
		/// modes.
		/// </summary>
		bool c_bKeepMoving					= false;

		/// <summary>
		/// Direction used for pushing, the ice-block check and rotation; set from input and while
		/// squashed.
		/// </summary>
		protected EGridDir			m_eFacingDir;
		protected float				m_fRotationY;
		/// <summary>
		/// Distance moved this frame: the step length in tap mode, 1 in keep-moving mode during a
		/// base move, else 0.
		/// </summary>
		protected float				m_fMoveDistance;
		protected uint		m_nCurrentAnimHash;
		protected float				m_fCurrAnimPlayTime;
		protected bool				m_bDirInput;
		protected bool				m_bPushing;
		protected bool				m_bHit;
		protected float				m_fDeathTimer;
		protected float				m_fDeathAnimTime;
		/// <summary>
		/// Seconds of invincibility left. Above 0 it blocks Hit and squashing and makes bumps hit
		/// enemies instead.
		/// </summary>
		protected float				m_fInvicibleTimer;
		protected int				m_nRespawnSoundPlayed;
		/// <summary>
		/// Handle of the running one-off clip, or 0 when there is none.
		/// </summary>
		protected uint		m_nActionAnim;
		protected uint		m_nCurrentAnim;

		SPlayerResourceData			m_pResources;

		SParticleEffectObject		m_pWalkDustEffect;
		SParticleEffectObject		m_pDeepSnowDustEffect;

		protected float				m_fSnowStepCounter;
		protected CPlayerController	m_pController;
		protected uint		m_nPlayerNumber;
		protected bool				m_bDying;
		protected bool				m_bDrawShadow;
		/// <summary>
		/// Frames left in the drop-shadow draw channel.
		/// </summary>
		protected uint		m_nInShadowCounter;
		/// <summary>
		/// Non-null once frozen by an enemy; it switches the draw channel and suppresses the shadow
		/// decal.
		/// </summary>
		CShapeObject		m_pFreezeBlockShape;
		/// <summary>
		/// Seconds left of squash immunity after facing a block slid at the player.
		/// </summary>
		protected float				m_fCounterMoveTimer;
		/// <summary>
		/// Above 0 during a respawn or player-number countdown; Update lets it fall until at or
		/// below -1.
		/// </summary>
		protected float				m_fRespawnTimer;
		protected bool				m_bRespawning;
		/// <summary>
		/// Set only while countering a sliding block when squashed; cleared on each normal frame.
		/// </summary>
		protected bool				m_bStoppingBlock;
	}
}
