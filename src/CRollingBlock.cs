/*
 * Runs a block that rolls left or right across tilted surfaces, crushing squashable objects in its
 * path. Each Update reads the Z tilt of the surface under the block and sets the move speed from
 * it. A tilt past the threshold starts a one-second wobble, after which the block queues a step in
 * the roll direction every frame. It stops when the surface levels out and it has crushed nothing,
 * or when CanRoll refuses. UpdateShapePosition turns the wobble, roll angle and surface tilt into
 * the render matrix. A looping roll sound and a dust effect follow the movement and are released
 * in Delete.
 */
using Sce.PlayStation.Core;
using Galbenor;

namespace TelviLin
{
	#region Rolling Block

	public class CRollingBlock : CMoveableGridObject
	{
		// Functions
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_ROLLING_BLOCK;
		}


		public CRollingBlock( int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash )
		: base( nGridPosX, nGridPosZ, pInfo, pWorld, nHash )
		{
			m_eRollDir = EGridDir.EGD_NONE;
			m_fRotZ = 0.0f;

			// This is only the starting speed; Update replaces it on every frame the block stands
			// on a surface object.
			m_fMoveSpeed = 10.0f;

			// Adds the block filter bit on top of whatever the base class set.
			m_nFilter |= (uint)EGridObjectFilter.EGOF_BLOCK;
			m_pRollingBlockResources = ( SRollingBlockResourceData )pInfo.pData;

			m_pRollDustEffect = null;
			if( m_pRollingBlockResources.pRollPFX != null )
			{
				// The dust effect is created once and kept disabled until Update sees the block
				// moving.
				m_pRollDustEffect = Galbenor.LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pRollingBlockResources.pRollPFX );
				Galbenor.LlParticleSystem.EnableEffect( m_pRollDustEffect, false );
			}

			m_nRollSound = 0;
			m_bSquashedSomething = false;
			m_fWobbleTime = 0.0f;
		}

		
		public override void Delete()
		{
			if( m_nRollSound != 0 )
			{
				Galbenor.LlSound.ChannelStop( m_nRollSound );
			}

			if( m_pRollDustEffect != null )
			{
				Galbenor.LlParticleSystem.DestroyEffect( m_pRollDustEffect );
				m_pRollDustEffect = null;
			}

			base.Delete();
		}

		
		~CRollingBlock()
		{

		}

		
		public override void Update( float fTimeDelta )
		{
			base.Update( fTimeDelta );

			bool bMoving = false;
			float fRollSoundVol = 0.0f;

			CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject( m_anGridPos[ 0 ], m_anGridPos[ 1 ] );
			if( pSurface != null )
			{
				// Speed grows with tilt: a surface rotated 0.05 radians gives 2 + 8 * 0.5 = 6, and
				// a level surface gives the minimum of 2.
				m_fMoveSpeed = 2.0f + 8.0f * Galbenor.LlMath.Fabs( pSurface.GetRotationZ() * 10.0f );
			}

			if( m_eMoveDir == EGridDir.EGD_LEFT )
			{
				// Left moves spin the block positively and right moves negatively, a quarter turn
				// per unit of speed per second. Roll sound volume is a tenth of the speed, capped
				// at 1, so speed 6 plays at 0.6.
				m_fRotZ += ( Galbenor.LlMath.PI / 2.0f ) * fTimeDelta * m_fMoveSpeed;
				bMoving = true;
				fRollSoundVol = Galbenor.LlMath.ClampFloat( m_fMoveSpeed * 0.1f, 0.0f, 1.0f );
			}
			else if( m_eMoveDir == EGridDir.EGD_RIGHT )
			{
				m_fRotZ -= ( Galbenor.LlMath.PI / 2.0f ) * fTimeDelta * m_fMoveSpeed;
				bMoving = true;
				fRollSoundVol = Galbenor.LlMath.ClampFloat( m_fMoveSpeed * 0.1f, 0.0f, 1.0f );
			}

			// During the one-second wobble the block counts as moving for the dust effect but
			// queues no move yet.
			if( m_fWobbleTime > 0.0f )
			{
				m_fWobbleTime -= fTimeDelta;
				bMoving = true;
			}
			else if( m_eRollDir != EGridDir.EGD_NONE )
			{
				// Once rolling, a levelled surface stops the block unless it has squashed
				// something on this roll; in that case it keeps going until CanRoll refuses.
				if( ( ( pSurface == null ) || ( Galbenor.LlMath.Fabs( pSurface.GetRotationZ() ) < ROLL_ANGLE_THRESHOLD ) ) && !m_bSquashedSomething )
				{
					m_eRollDir = EGridDir.EGD_NONE;

					PlaySoundEffect3D( m_pRollingBlockResources.pRollStopSFX );
				}
				else if( CanRoll( m_eRollDir, true ) )
				{	
					// A step is queued every frame; the CanRoll call above, with squashing on, has
					// already crushed anything squashable ahead.
					m_eNextMoveDir = m_eRollDir;
				}
				else
				{
					m_eRollDir = EGridDir.EGD_NONE;
					
					PlaySoundEffect3D( m_pRollingBlockResources.pRollStopSFX );
				}
			}
			else
			{
				if( pSurface != null )
				{
					// Positive tilt past the threshold starts a roll to the left and negative tilt
					// a roll to the right. The CanRoll check here has squashing off, so starting a
					// roll crushes nothing.
					if( ( pSurface.GetRotationZ() > ROLL_ANGLE_THRESHOLD ) && CanRoll( EGridDir.EGD_LEFT, false ) )
					{
						m_fWobbleTime = 1.0f;
						m_eRollDir = EGridDir.EGD_LEFT;
						m_bSquashedSomething = false;

						PlaySoundEffect3D( m_pRollingBlockResources.pRollStartSFX );
					}
					else if( ( pSurface.GetRotationZ() < -ROLL_ANGLE_THRESHOLD ) && CanRoll( EGridDir.EGD_RIGHT, false ) )
					{
						m_fWobbleTime = 1.0f;
						m_eRollDir = EGridDir.EGD_RIGHT;
						m_bSquashedSomething = false;

						PlaySoundEffect3D( m_pRollingBlockResources.pRollStartSFX );
					}
				}
			}

			if( m_pRollDustEffect != null )
			{
				Galbenor.LlParticleSystem.EnableEffect( m_pRollDustEffect, bMoving );
			}

			if( fRollSoundVol > 0.0f )
			{
				// A zero handle means no roll loop is playing. The loop is started once, then only
				// its volume changes until movement stops and the handle is zeroed again.
				if( m_nRollSound == 0 )
				{
					Vector3 vVelocity = Vector3.Zero;
					m_nRollSound = Galbenor.LlSound.PlayEffect3D( m_pRollingBlockResources.pRollSFX, ref m_vSoundPos, true, ref vVelocity, true, fRollSoundVol, 1.0f, Galbenor.ESoundVolumeGroup.ESVG_SOUND_EFFECTS, 0 );
				}
				else
				{
					SetSoundEffectVolume( m_nRollSound, m_pRollingBlockResources.pRollSFX, fRollSoundVol );
				}
			}
			else
			{
				if( m_nRollSound != 0 )
				{
					Galbenor.LlSound.ChannelStop( m_nRollSound );
					m_nRollSound = 0;
				}
			}
		}
		
		public override void Render()
		{
		}


		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();

			Vector3 vTranslation;
			GetWorldPosition( out vTranslation );

			if( m_pRollDustEffect != null )
			{
				Galbenor.LlMath.Matrix4SetIdentity( out m_pRollDustEffect.mPos );
				Galbenor.LlMath.Matrix4SetTranslation( ref m_pRollDustEffect.mPos, ref vTranslation );
			}

			// NB: Get the middle of the rolling block.
			vTranslation.Y = vTranslation.Y + 0.5f;

			Matrix4 mPos;
			Galbenor.LlMath.Matrix4SetIdentity( out mPos );
			Galbenor.LlMath.Matrix4SetTranslation( ref mPos, ref vTranslation );

			// The sound follows the middle of the block, not its base.
			m_vSoundPos = vTranslation;

			if( m_fWobbleTime > 0.0f )
			{
				float fFade = 1.0f;
				// The fade ramps the wobble in over its first 0.1 s and out over its last; with
				// 0.95 s left the fade is 0.5.
				if( m_fWobbleTime < 0.1f )
				{
					fFade = m_fWobbleTime / 0.1f;
				}
				else if( m_fWobbleTime > 0.9f )
				{
					fFade = ( 1.0f - m_fWobbleTime ) / 0.1f;
				}

				// Gives four full rocking cycles over the second, peaking at PI * 0.04 radians,
				// while the block also lifts by up to 0.4.
				float fBodyRotX = Galbenor.LlMath.Sin( m_fWobbleTime * Galbenor.LlMath.PI * 8.0f ) * Galbenor.LlMath.PI * 0.04f * fFade;

				Galbenor.LlMath.Matrix4SetRotationX( ref mPos, fBodyRotX );
				mPos.M42 = mPos.M42 + 0.4f * fFade;
			}

			Matrix4 mRotZ;
			Galbenor.LlMath.Matrix4SetIdentity( out mRotZ );
			Galbenor.LlMath.Matrix4SetRotationZ( ref mRotZ, m_fRotZ );

			// The 0.5 lift to the middle comes before this, so the roll turns the block about its
			// centre.
			Galbenor.LlMath.Matrix4Multiply( out mPos, ref mRotZ, ref mPos );

			CSurfaceObject pSurface = m_pWorld.GetGridSurfaceObject( m_anGridPos[ 0 ], m_anGridPos[ 1 ] );

			if( pSurface != null )
			{
				pSurface.TransformPointOnSurface( out mPos, ref mPos );

				if( m_pRollDustEffect != null )
				{
					Matrix4 mDustPos = m_pRollDustEffect.mPos;
					pSurface.TransformPointOnSurface( out mDustPos, ref mDustPos );
					m_pRollDustEffect.mPos = mDustPos;
				}
			}
			
			m_pShape.SetPosition( ref mPos );
		}


		protected bool CanRoll( EGridDir eRollDir, bool bSquashObjectsInWay = false )
		{
			bool bRValue = true;
			// With nothing in the way the roll is allowed. If an object blocks it, the roll goes
			// ahead only when that object is squashable and the target tile is not deep snow; any
			// other blocker stops it.
			if( CheckCollision( ( uint )eRollDir ) )
			{
				CGridObject pObjectOnGrid = m_pWorld.GetObjectOnGrid( m_anGridPos[ 0 ], m_anGridPos[ 1 ], ( uint )eRollDir );
				ETileType eType = m_pWorld.GetGridTileType( m_anGridPos[ 0 ], m_anGridPos[ 1 ], ( uint )eRollDir );
				if( ( pObjectOnGrid != null ) && pObjectOnGrid.IsSquashable( m_eRollDir ) && eType != ETileType.ETT_DEEP_SNOW ) 
				{
					if( bSquashObjectsInWay )
					{
						pObjectOnGrid.Squash( this, eRollDir, ( uint )EGridObjectHitFlags.EGOHF_BARREL );
						m_bSquashedSomething = true;
					}

					bRValue = true;
				}
				else
				{
					bRValue = false;
				}
			}
			
			return bRValue;
		}


		protected EGridDir m_eRollDir;
		protected float m_fRotZ;
		protected float m_fWobbleTime;
		
		protected bool m_bSquashedSomething;

		protected uint m_nRollSound;
		protected Vector3 m_vSoundPos;

		protected SParticleEffectObject m_pRollDustEffect;
		
		/// <summary>
		/// About 0.0157 radians, one hundredth of a right angle.
		/// </summary>
		private float ROLL_ANGLE_THRESHOLD = ( Galbenor.LlMath.PI / 2.0f ) / 100.0f;

		protected SRollingBlockResourceData m_pRollingBlockResources;
	};
		
	#endregion
}
