/*
 * A grid door that is opened by the switch logic in its base class and closes itself again once
 * that base state reports closed and its cell is empty. OnOpened starts or reverses one animation
 * channel, plays a sound and clears the wall filter bit; Update later runs the same channel
 * backwards, plays the close sound and sets the bit again. Two flags track the door: m_bOpen is
 * the base switch state, which drives collision and obstruction, and m_bDoorOpen is the animated
 * state. While m_bDoorOpen is false, Render keeps a label above the door showing the remaining
 * switch count. The label is added to the 2D scene in the constructor and must be removed through
 * Delete.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace TelviLin
{
	public class CBasicDoor : CSwitchedControlledObject
	{
		#region Members

		public Label						theLabel;
		protected SBasicDoorResourceData	m_pBasicDoorResources;
		protected Matrix4					m_mRotation;
		protected uint						m_nAnimChannel;
		/// <summary>
		/// Hash of the animation name, passed to PlayAnimation to select the opening animation.
		/// </summary>
		private uint 						HASH_OPEN				= (uint)"OPEN".GetHashCode();
		/// <summary>
		/// Lags behind m_bOpen when closing, because the door only closes once its grid cell holds
		/// no object.
		/// </summary>
		protected bool						m_bDoorOpen;

		protected SRenderBlit2DBuffer		m_p2DTriBuffer;
		protected Vector3					m_vScreenPos;
		#endregion
		#region Constructor/Destructor
		public CBasicDoor(int nGridPosX, int nGridPosZ, SGridObjectTypeInfo pInfo, CGridWorld pWorld, uint nHash)
			: base(nGridPosX, nGridPosZ, pInfo, pWorld, nHash)
		{
			m_pBasicDoorResources = (SBasicDoorResourceData)pInfo.pData;
			m_nFilter |= (uint)EGridObjectFilter.EGOF_WALL;

			Galbenor.LlMath.Matrix3SetIdentity(out m_mRotation);
			m_nAnimChannel = 0;
			// Starts out matching the base state, so a door created already open is not closed by
			// Update until the base state changes.
			m_bDoorOpen = m_bOpen;

			theLabel = new Label("", AppMain.GetFont());
			theLabel.Justify(ELabelJustify.CENTRE);
			theLabel.Color = new Vector4(1.0f, 0.784313725f, 0.50196078f, 1);
			theLabel.Visible = false;

			AppMain.Get2DScene().AddChild(theLabel);

			// Places the shape on the ground surface of its cell from the start.
			UpdateShapePosition();
		}
		
		public override void Delete()
		{
			// Removes the label from the 2D scene before the base cleanup, so the scene no longer
			// holds the label after deletion.
			AppMain.Get2DScene().RemoveChild(theLabel, true);

			base.Delete();
		}

		~CBasicDoor()
		{
		}
		#endregion

		#region Functions
		public void SetRotation(ref Matrix4 pmRotation)
		{
			Galbenor.LlMath.Matrix3SetRotation(ref m_mRotation, ref pmRotation);

			UpdateShapePosition();
		}
		
		public override EGridObjectType GetType()
		{
			return EGridObjectType.EGOT_BASIC_DOOR;
		}
		
		public override void Update(float fTimeDelta)
		{
			base.Update(fTimeDelta);

			// Closing only happens on the change from animated-open to base-closed.
			if (m_bDoorOpen == true && m_bOpen == false)
			{
				// If this returns an object, the close is retried on the next Update.
				CGridObject pObject = m_pWorld.GetObjectOnGrid(m_anGridPos[0], m_anGridPos[1], 0, 1);
				
				if(pObject == null)
				{
					// Runs the opening animation backwards at the same rate it opened (+2 versus
					// -2).
					m_pShape.SetAnimationSpeed(m_nAnimChannel, -2);

					PlaySoundEffect3D(m_pBasicDoorResources.pCloseSFX);
					m_nFilter |= (uint)EGridObjectFilter.EGOF_WALL;

					m_bDoorOpen = false;
				}
			}
		}
		
		public override void Render()
		{
			if(m_bDoorOpen == false)
			{
				Vector3 vWorldPos;
				GetRenderPosition(out vWorldPos);
				// Raises the label one unit above the door before it is projected to the screen.
				vWorldPos.Y += 1;

				uint nScreenWidth, nScreenHeight;
				LlDisplayPlatformSpecific.LlDisplayGetScreenSize( out nScreenWidth, out nScreenHeight );
				
				Galbenor.LlScene.LlRenderProjectPoint(out m_vScreenPos, ref vWorldPos, (float)nScreenWidth, (float)nScreenHeight);

			    theLabel.Position = new Vector2(m_vScreenPos.X, m_vScreenPos.Y);

				theLabel.Text = m_nRemainingSwitchCount.ToString();

				theLabel.Visible = true;
			}
			else
			{
				theLabel.Visible = false;
			}
		}
		
		public override void Render2D()
		{
		}
		
		public override bool IsCollidable()
		{
			// Uses the base state rather than m_bDoorOpen, so the door stops colliding as soon as
			// its switches open it, even before the animation finishes.
			return !m_bOpen;
		}
		
		public override bool IsObstruction()
		{
			return !m_bOpen;
		}
		#endregion

		#region Protected functions
		protected override void UpdateShapePosition()
		{
			UpdateRenderGroundPosition();
			
			Vector3	vWorldPos;
			GetWorldPosition(out vWorldPos);
			
			Matrix4 mItemPos;
			Galbenor.LlMath.Matrix4SetIdentity(out mItemPos);
			Galbenor.LlMath.Matrix4SetTranslation(ref mItemPos, ref vWorldPos);
			
			CSurfaceObject pItemGround = m_pWorld.GetGridSurfaceObject(m_anGridPos[0], m_anGridPos[1]);

			if(pItemGround!=null)
			{
				// Aligns the transform to the ground surface object when the cell has one;
				// otherwise the plain translation is used.
				pItemGround.TransformPointOnSurface(out mItemPos, ref mItemPos);
			}
			
			m_pShape.SetPosition(ref mItemPos);
		}
		
		protected override void OnOpened(bool bOpen)
		{
			if(bOpen == true)
			{
				// Channel 0 means no animation has started yet, so the first open starts one and
				// stores its channel. Later opens reuse that channel with a positive speed,
				// reversing a close.
				if(m_nAnimChannel == 0)
				{
					m_nAnimChannel = m_pShape.PlayAnimation(	HASH_OPEN,
																0,
																2,
																1,
																0,
																0,
																uint.MaxValue,
																uint.MaxValue);
				}
				else
				{
					m_pShape.SetAnimationSpeed(m_nAnimChannel, 2);
				}

				PlaySoundEffect3D(m_pBasicDoorResources.pOpenSFX);
				
				// Clears the wall bit so the cell stops filtering as a wall until Update sets it
				// again.
				m_nFilter &= ~(uint)EGridObjectFilter.EGOF_WALL;

				m_bDoorOpen = true;
			}
		}
		#endregion
	}
}
