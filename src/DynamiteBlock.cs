/*
 * Runs a sliding block that explodes. There are three triggers. Pushing it against an object
 * lights a three-second fuse with a ticking sound and an on-screen count. A hit arms a short
 * delay. It also explodes when it stops sliding more than one square from where the push began.
 * Explode plays the blast, leaves a scorch decal, adds a light and switches to the exploding
 * state. Update then spreads the blast outward ring by ring, hitting objects on each ring, and
 * after one second retires the block. Every object hit is recorded so that UndoLastAction can
 * restore it together with the block.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Galbenor;

namespace TelviLin
{
	#region Dynamite Block

	public class SDynamiteBlockResourceData : SSlidingBlockResourceData
	{
		public SParticleEffect pExplodeEffect;
		public SParticleEffect pFuseEffect;

		public SSoundEffect pExplodeSFX;
		public SSoundEffect pTimerSFX;

		public SParticleEffect pInnerExplodeEffect;
	};

	public class CDynamiteBlock : CSlidingBlock
	{
		protected enum EDynamiteBlockState
		{
			/// <summary>
			/// Stored in the same m_nState that holds ESlidingBlockState values such as
			/// ESBS_NORMAL, so its number must not clash with theirs.
			/// </summary>
			EDBS_EXPLODING = 3,

			EDYNAMITE_BLOCK_STATE_END
		};

		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_DYNAMITE_BLOCK;
		}


		public CDynamiteBlock( int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash )
		: base( nGridPosX, nGridPosZ, pInfo, pWorld, nHash )
		{
			m_pDynamiteBlockResources = ( SDynamiteBlockResourceData )pInfo.pData;

			m_fCountDownTimer = -1.0f;
			m_fExplodeDelay = -1.0f;
			m_nExplodedObjectCount = 0;

			m_apFuseEffects[ 0 ] = m_apFuseEffects[ 1 ] = m_apFuseEffects[ 2 ] = null;

			m_nTimerSound = 0;

			m_pExplodeLight = null;
			m_pExplodeLightNode = null;

			m_bPushed = false;

			// The countdown label is built hidden and added to the 2D scene here; Delete removes
			// it.
			theLabel = new Label( "", AppMain.GetFont() );
			theLabel.Justify( ELabelJustify.ALIGN_CENTER );
			theLabel.Color = new Vector4( 1.0f, 0.784313738f, 0.5019608f, 1.0f );
			theLabel.Visible = false;
			AppMain.Get2DScene().AddChild( theLabel );
		}


		public override void Delete()
		{
			for( uint i = 0; i < ( uint )EGridObjectUser.EGOU_MAX; ++i )
			{
				if( m_apFuseEffects[ i ] != null )
				{
					Galbenor.LlParticleSystem.DestroyEffect( m_apFuseEffects[ i ] );
					m_apFuseEffects[ i ] = null;
				}
			}

			if( m_nTimerSound != 0 )
			{
				Galbenor.LlSound.ChannelStop( m_nTimerSound );
			}

			if( m_pExplodeLightNode != null )
			{
				Galbenor.LlScene.LlRenderSceneRemove( m_pExplodeLightNode );
			}

			if( m_pExplodeLight != null )
			{
				m_pExplodeLight = null;
			}

			AppMain.Get2DScene().RemoveChild( theLabel, true );
			theLabel = null;

			base.Delete();
		}

		
		~CDynamiteBlock()
		{
			
		}

		public override void Update( float fTimeDelta )
		{
			base.Update( fTimeDelta );

			switch( m_nState )
			{
				case ( uint )EDynamiteBlockState.EDBS_EXPLODING:
				{
					// The blast grows every 0.25 s of state time, from ring 1 (set by Explode) to
					// ring 2. Only rings up to 2 spawn effects and reset the timer, so once the
					// distance reaches 3 it keeps rising each frame and the hits stop.
					if( m_fStateTimer > 0.25f )
					{
						m_nExplosionDist++;

						if( m_nExplosionDist <= 2 )
						{
							DoExplode( m_nExplosionDist );
							m_fStateTimer = 0;
						}
					}
					
					// Runs every frame for the current ring, so objects on it are hit repeatedly;
					// AddExplodedObject keeps each of them only once.
					if( m_nExplosionDist <= 2 )
					{
						UpdateExplodeHits( m_nExplosionDist );
					}

					m_fExplodeTimer += fTimeDelta;

					float fAlpha = 0.0f;
					// Rises from 0 to 1 over the first 0.25 s, then falls back to 0 at one second.
					if( m_fExplodeTimer < 0.25f )
					{
						fAlpha = m_fExplodeTimer * 4.0f;
					}
					else if( m_fExplodeTimer < 1.0f )
					{
						fAlpha = 1.0f - ( ( m_fExplodeTimer - 0.25f ) / 0.75f );
					}
					else
					{
						// After one second the block is either disabled, which leaves it in place
						// for undo when actions are being recorded, or marked dead.
						if( m_pWorld.RecordingActions() )
						{
							if( m_pExplodeLightNode != null )
							{
								Galbenor.LlScene.LlRenderSceneRemove( m_pExplodeLightNode );
								m_pExplodeLightNode = null;
							}

							if( m_pExplodeLight != null )
							{
								m_pExplodeLight = null;
							}

							Disable();
						}
						else
						{
							m_bDead = true;
						}
					}

					break;
				}
			}

			// The countdown only runs while positive. Reaching zero clamps it to 0, and since
			// HandlePushedAgainstObject lights the fuse only from -1, it never restarts.
			if( m_fCountDownTimer > 0.0f )
			{
				m_fCountDownTimer -= fTimeDelta;
				if( m_fCountDownTimer <= 0.0f )
				{
					m_fCountDownTimer = 0.0f;
					Explode();
				}
			}

			// Hit arms the delay only while it is negative, and once it runs out it is left
			// negative. A repeat Explode call is ignored by Explode's ESBS_NORMAL check.
			if( m_fExplodeDelay >= 0.0f )
			{
				m_fExplodeDelay -= fTimeDelta;
				if( m_fExplodeDelay <= 0.0f )
				{
					Explode();
				}
			}

			UpdateFusePositions();
		}


		public override void Render()
		{
			// Projects a point one unit above the block into m_vScreenPos, where Render2D places
			// the label; Render has to run first for the label to use this frame's position.
			if( m_fCountDownTimer > 0.0f )
			{
				Vector3 vCountDownPosition;
				GetWorldPosition( out vCountDownPosition );
				vCountDownPosition.Y = vCountDownPosition.Y + 1.0f;

				uint u, v;
				LlDisplayPlatformSpecific.LlDisplayGetScreenSize( out u, out v );

				Galbenor.LlScene.LlRenderProjectPoint( out m_vScreenPos, ref vCountDownPosition, ( float )u, ( float )v );
			}
		}

		public override void Render2D()
		{
			if( m_fCountDownTimer > 0.0f )
			{
				// With 2.3 s left: seconds is 2, left is 0.3, the label shows 3 at scale 0.65.
				// Within each second the number shrinks from 1.0 towards 0.5.
				int seconds = ( int )m_fCountDownTimer;
				float left = m_fCountDownTimer - seconds;

				float scale = ( 1.0f + left ) * 0.5f;

				int nDisplayTime = seconds + 1;

				theLabel.Position = new Vector2( m_vScreenPos.X, m_vScreenPos.Y );
				theLabel.Scale = new Vector2( scale, scale );
				theLabel.Text = nDisplayTime.ToString();
				theLabel.Visible = true;
			}
			else
			{
				theLabel.Visible = false;
			}
		}


		public override void Hit( CGridObject pHitBy, EGridDir eDir, uint nFlags )
		{
			// Expanding terrain gives a 0.5 s delay, and every other hit gives 0.01 s. A block hit
			// while being pushed has its movement cancelled so it explodes where it stands.
			if( m_fExplodeDelay < 0.0f )
			{
				m_fExplodeDelay = 0.01f;

				if( ( nFlags & ( uint )EGridObjectHitFlags.EGOHF_EXPANDING_TERRAIN ) != 0 )
				{
					m_fExplodeDelay = 0.5f;
				}
				else if( m_ePushDir != EGridDir.EGD_NONE )
				{
					m_eMoveDir = EGridDir.EGD_NONE;
					m_eNextMoveDir = EGridDir.EGD_NONE;
					m_ePushDir = EGridDir.EGD_NONE;
				}
			}
		}

		public override bool Push( EGridDir eDir, EGridObjectUser eUser )
		{
			// Only the first push from the normal state records the start square; m_bPushed stays
			// set until the slide ends short or an undo clears it.
			if( !m_bPushed && m_nState == ( uint )ESlidingBlockState.ESBS_NORMAL )
			{
				m_anPushStartPos[ 0 ] = m_anGridPos[ 0 ];
				m_anPushStartPos[ 1 ] = m_anGridPos[ 1 ];

				m_bPushed = true;
			}

			return base.Push( eDir, eUser );
		}

		public override bool IsBreakable()
		{
			return true;
		}

		public override bool IsCollidable()
		{
			return ( base.IsCollidable() && ( m_nState != ( uint )EDynamiteBlockState.EDBS_EXPLODING ) );
		}


		public override void UndoLastAction()
		{
			base.UndoLastAction();

			m_fCountDownTimer = -1.0f;
			m_fExplodeDelay = -1.0f;

			m_bPushed = false;

			if( m_nTimerSound != 0 )
			{
				Galbenor.LlSound.ChannelStop( m_nTimerSound );
				m_nTimerSound = 0;
			}

			for( uint i = 0; i < ( uint )EGridObjectUser.EGOU_MAX; ++i )
			{
				if( m_apFuseEffects[ i ] != null )
				{
					Galbenor.LlParticleSystem.DestroyEffect( m_apFuseEffects[ i ] );
					m_apFuseEffects[ i ] = null;
				}
			}

			if( m_pExplodeLightNode != null )
			{
				Galbenor.LlScene.LlRenderSceneRemove( m_pExplodeLightNode );
				m_pExplodeLightNode = null;
			}

			if( m_pExplodeLight != null )
			{
				m_pExplodeLight = null;
			}

			m_pShape.EnableAllParts( true );
			m_bDisabled = false;

			CDecalRenderer.g_DecalRenderer.Reset();

			// Undoes each object the blast reached, skipping any the world no longer reports as
			// valid.
			for( uint i = 0; i < m_nExplodedObjectCount; ++i )
			{
				if( m_pWorld.CheckValidGridObject( m_apExplodedObjects[ i ] ) )
				{
					m_apExplodedObjects[ i ].UndoLastAction();
				}
			}
			m_nExplodedObjectCount = 0;
		}

		protected override void HandleStoppedSliding()
		{
			// Manhattan distance of the slide: from (4,4) to (4,7) is 3 and explodes, while to
			// (5,4) is 1 and only re-arms the next push.
			int nCounter = ( int )( Galbenor.LlMath.Abs( m_anPushStartPos[ 0 ] - m_anGridPos[ 0 ] ) + Galbenor.LlMath.Abs( m_anPushStartPos[ 1 ] - m_anGridPos[ 1 ] ) );
			if( nCounter > 1 )
			{
				Explode();
			}
			else
			{
				m_bPushed = false;
			}
		}

		protected override bool HandlePushedAgainstObject()
		{
			// -1 means the fuse has never been lit, so a block starts at most one countdown until
			// an undo resets it.
			if( m_fCountDownTimer == -1.0f )
			{
				m_fCountDownTimer = 3.0f;

				if( m_pDynamiteBlockResources.pFuseEffect != null )
				{
					// Creates one fuse effect per attach node, and only in slots that are empty.
					for( uint i = 0; i < ( uint )c_anDynamiteBlockFuseAttach.Length; ++i )
					{
						if( m_apFuseEffects[ i ] == null )
						{
							m_apFuseEffects[ i ] = Galbenor.LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pDynamiteBlockResources.pFuseEffect );
						}
					}
				}

				Vector3 vTranslation;
				GetWorldPosition( out vTranslation );

				m_nTimerSound = PlaySoundEffect3D( m_pDynamiteBlockResources.pTimerSFX, true );

				UpdateFusePositions();
				return true;
			}

			return false;
		}


		protected void Explode()
		{
			// Only a block in the normal sliding state can explode, so calls from the countdown,
			// the delay or a stopped slide do nothing once it is exploding.
			if( m_nState == ( uint )ESlidingBlockState.ESBS_NORMAL )
			{
				Vector3 vTranslation;
				GetWorldPosition( out vTranslation );

				if( m_nTimerSound != 0 )
				{
					Galbenor.LlSound.ChannelStop( m_nTimerSound );
					m_nTimerSound = 0;
				}

				PlaySoundEffect3D( m_pDynamiteBlockResources.pExplodeSFX );

				m_pWorld.GetCameraManager().ShakeCamera( 0.2f, 0.03f );

				SStaticDecal sDecal = new SStaticDecal();

				sDecal.eType = EDecalTypes.EDECAL_SCORCH_MARK;
				sDecal.fAlpha = 0.9f;
				sDecal.fRadius = 1.25f;
				sDecal.fZFudge = 0.02f;
				sDecal.nColour = new Galbenor.Colour( 0xFF, 0xFF, 0xFF );
				sDecal.fLifeTime = 20.0f;
				sDecal.vNormal = new Vector3( 0.0f, 1.0f, 0.0f );
				sDecal.vPosition = vTranslation;
				// The decal sits at ground height below the block.
				sDecal.vPosition.Y = 0.0f;

				CDecalRenderer.g_DecalRenderer.AddStaticDecal( sDecal );

				// Ring 1 effects appear at once; Update adds ring 2 later.
				m_nExplosionDist = 1;
				DoExplode( m_nExplosionDist );


				// The parts are hidden rather than removed, so UndoLastAction can show them again.
				m_pShape.EnableAllParts( false );
				m_nState = ( uint )EDynamiteBlockState.EDBS_EXPLODING;
				m_fStateTimer = 0.0f;

				if( m_pDynamiteBlockResources.pInnerExplodeEffect != null )
				{
					SParticleEffectObject pInnerExplodeEffect = Galbenor.LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pDynamiteBlockResources.pInnerExplodeEffect );
					Galbenor.LlMath.Matrix4SetTranslation( ref pInnerExplodeEffect.mPos, ref vTranslation );
					pInnerExplodeEffect.fEffectLifeTime = 0.2f;
				}

				for( uint i = 0; i < ( uint )EGridObjectUser.EGOU_MAX; ++i )
				{
					if( m_apFuseEffects[ i ] != null )
					{
						Galbenor.LlParticleSystem.DestroyEffect( m_apFuseEffects[ i ] );
						m_apFuseEffects[ i ] = null;
					}
				}

				vTranslation.Y = vTranslation.Y + 1.5f;
				Vector3 vAttenuation = new Vector3( 320.0f, 256.0f, 0.0f );

				// The light is placed 1.5 units above the block and is removed when the explosion
				// ends, on undo, or on delete.
				m_pExplodeLight = Galbenor.LlLight.CreatePoint( 0.125f, vAttenuation, vTranslation, 4.0f, 0.0f, 1.0f );
				m_pExplodeLightNode = Galbenor.LlScene.LlRenderSceneAddLight( m_pWorld.GetRenderScene(), 1, m_pExplodeLight, false );

				m_fExplodeTimer = 0.0f;
			}
		}

		protected void DoExplode( int nRingDist )
		{
			Vector3 vTranslation;
			GetWorldPosition( out vTranslation );
			
			for( int x = -nRingDist; x <= nRingDist; ++x )
			{
				for( int z = -nRingDist; z <= nRingDist; ++z )
				{
					// Uses only squares on the border of the box of side 2n+1: ring 1 is the 8
					// neighbours and ring 2 the 16 squares around them.
					if( ( ( z == -nRingDist ) || ( z == nRingDist ) ) || ( ( x == -nRingDist ) || ( x == nRingDist ) ) )
					{
						Vector3 vExplodePos = vTranslation;
						vExplodePos.X = vExplodePos.X + x;
						vExplodePos.Z = vExplodePos.Z + z;

						if( m_pDynamiteBlockResources.pExplodeEffect != null )
						{
							SParticleEffectObject pExplodeEffect = Galbenor.LlParticleSystem.CreateEffect( CGameManager.g_GameManager.GetParticleSystem(), m_pDynamiteBlockResources.pExplodeEffect );
							Galbenor.LlMath.Matrix4SetTranslation( ref pExplodeEffect.mPos, ref vExplodePos );
							pExplodeEffect.fEffectLifeTime = 0.2f;
						}
					}
				}
			}
		}

		protected void UpdateExplodeHits( int nRingDist )
		{
			for( int x = -nRingDist; x <= nRingDist; ++x )
			{
				for( int z = -nRingDist; z <= nRingDist; ++z )
				{
					if( ( ( z == -nRingDist ) || ( z == nRingDist ) ) || ( ( x == -nRingDist ) || ( x == nRingDist ) ) )
					{
						CGridObject pHitObject = m_pWorld.GetObjectOnGrid( m_anGridPos[ 0 ] + x, m_anGridPos[ 1 ] + z );
						if( ( pHitObject != null )
						&& pHitObject.IsPrimaryOccupiedSquare( m_anGridPos[ 0 ] + x, m_anGridPos[ 1 ] + z ) )
						{
							// Ice blocks are hit only on ring 1, explodable blocks only on the
							// four orthogonal neighbours, and any other object on any ring.
							if( pHitObject.GetType() == EGridObjectType.EGOT_ICE_BLOCK )
							{
								if( ( Galbenor.LlMath.Abs( x ) < 2 )
								&& ( Galbenor.LlMath.Abs( z ) < 2 ) )
								{
									pHitObject.Hit( this, EGridDir.EGD_NONE, ( uint )EGridObjectHitFlags.EGOHF_EXPANDING_TERRAIN );
								}
							}
							else if( pHitObject.GetType() == EGridObjectType.EGOT_EXPLODABLE_BLOCK )
							{
								if( ( Galbenor.LlMath.Abs( x ) + Galbenor.LlMath.Abs( z ) ) == 1 )
								{
									pHitObject.Hit( this, EGridDir.EGD_NONE, ( uint )EGridObjectHitFlags.EGOHF_EXPANDING_TERRAIN );
								}
							}
							else
							{
								pHitObject.Hit( this, EGridDir.EGD_NONE, ( uint )EGridObjectHitFlags.EGOHF_EXPANDING_TERRAIN );
							}

							// Recorded for undo even when the type rule above skipped the hit.
							AddExplodedObject( pHitObject );
						}
					}
				}
			}
		}

		protected void UpdateFusePositions()
		{
			for( uint i = 0; i < ( uint )c_anDynamiteBlockFuseAttach.Length; ++i )
			{
				if( m_apFuseEffects[ i ] != null )
				{
					SShapeNodeCache pCache;
					// The fuse effects follow the shape's attach nodes each frame; when a node
					// lookup fails, the effect stays where it was.
					if( m_pShape.GetNode( out pCache, c_anDynamiteBlockFuseAttach[ i ], true ) )
					{
						Galbenor.LlMath.Matrix4SetTranslation( ref m_apFuseEffects[ i ].mPos, ref pCache.vTranslation );
					}
				}
			}
		}

		protected void AddExplodedObject( CGridObject pObject )
		{
			for( uint i = 0; i < m_nExplodedObjectCount; ++i )
			{
				if( m_apExplodedObjects[ i ] == pObject )
				{
					return;
				}
			}

			// Past 25 entries, further objects are not recorded, so undo does not reach them.
			if( m_nExplodedObjectCount < MAX_DYNAMITE_EXPLODED_OBJECTS )
			{
				m_apExplodedObjects[ m_nExplodedObjectCount++ ] = pObject;
			}
		}


		/// <summary>
		/// Shape node hashes for the fuse attach points; each fuse effect uses the entry with the
		/// same index in m_apFuseEffects.
		/// </summary>
		private uint[] c_anDynamiteBlockFuseAttach =
		{
			3616197408u,
			3616197411u,
			3616197410u
		};

		protected SDynamiteBlockResourceData m_pDynamiteBlockResources;

		protected SParticleEffectObject[] m_apFuseEffects = new SParticleEffectObject[ ( int )EGridObjectUser.EGOU_MAX ];

		/// <summary>
		/// -1 means unlit, above 0 means counting down in seconds, and 0 means finished.
		/// </summary>
		protected float m_fCountDownTimer;
		/// <summary>
		/// -1 means inactive; Hit sets it and Update counts it down.
		/// </summary>
		protected float m_fExplodeDelay;
		protected SRenderBlit2DBuffer m_p2DTriBuffer;

		protected uint m_nTimerSound;

		protected int m_nExplosionDist;
		protected SLightPoint m_pExplodeLight;
		protected SRenderSceneNode m_pExplodeLightNode;
		protected float m_fExplodeTimer;

		/// <summary>
		/// The grid square where the current push began, recorded by Push.
		/// </summary>
		protected int[] m_anPushStartPos = new int[ 2 ];

		protected bool m_bPushed;

		protected uint m_nExplodedObjectCount;
		private const uint MAX_DYNAMITE_EXPLODED_OBJECTS = 25;
		protected CGridObject[] m_apExplodedObjects = new CGridObject[ MAX_DYNAMITE_EXPLODED_OBJECTS ];

		protected Vector3 m_vScreenPos;
		public Label theLabel;
	
	}
	#endregion
}
