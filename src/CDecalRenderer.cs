/*
 * Keeps a ring buffer of up to MAX_STATIC_DECALS static decals and draws each one as a textured
 * quad lying flat against its ground normal. AddStaticDecal writes into the next slot, overwriting
 * the oldest decal once the buffer is full, and dims the sixteen oldest. Update ages each decal.
 * BeginRender fades each decal by its age, moves it by the shared static-decal transform and hands
 * it to RenderDecal. Initialise must supply the texture resources before anything is drawn, and
 * Reset empties the buffer and restores the identity transform.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Galbenor;

namespace TelviLin
{
	public class CDecalRenderer
	{
		/// <summary>
		/// Capacity of the ring buffer; m_aStaticDecals and m_apMaterials are both sized by it, and
		/// every slot index is taken modulo it.
		/// </summary>
		public const uint MAX_STATIC_DECALS = 100;

		Galbenor.ImmediateMode3DQuads<DecalVertex> m_imm;
		/// <summary>
		/// Until the buffer first fills, slots 0 to m_nStaticDecalCount-1 hold decals oldest first;
		/// after that, m_nNextStaticDecalSlot marks the oldest decal, which the next add
		/// overwrites.
		/// </summary>
		protected SStaticDecal[] m_aStaticDecals = new SStaticDecal[MAX_STATIC_DECALS];
		protected SDecalRendererResources m_pResources;
		protected SRenderBlit3DBuffer m_p3DTriBuffer;
		protected SMaterial[] m_apMaterials = new SMaterial[MAX_STATIC_DECALS];
		/// <summary>
		/// Number of stored decals, capped at MAX_STATIC_DECALS; it stops growing once the buffer
		/// wraps.
		/// </summary>
		protected uint m_nStaticDecalCount;
		/// <summary>
		/// Slot the next AddStaticDecal writes to, kept in the range 0 to MAX_STATIC_DECALS-1.
		/// </summary>
		protected uint m_nNextStaticDecalSlot;
		/// <summary>
		/// Applied to every static decal's position and normal at draw time, so changing it moves
		/// all stored decals together.
		/// </summary>
		protected Matrix4 m_mStaticDecalTransform;

		public CDecalRenderer()
		{
			m_pResources = null;
			m_nStaticDecalCount = 0;
			m_nNextStaticDecalSlot = 0;
			// Vertex layout is position, normal, colour and texture coordinate, and must match
			// DecalVertex field order.
			m_imm = new ImmediateMode3DQuads<DecalVertex>(AppMain.GetContext(), 50 * 4, new Sce.PlayStation.Core.Graphics.VertexFormat[] {
				Sce.PlayStation.Core.Graphics.VertexFormat.Float4,
				Sce.PlayStation.Core.Graphics.VertexFormat.Float3,
				Sce.PlayStation.Core.Graphics.VertexFormat.Float4,
				Sce.PlayStation.Core.Graphics.VertexFormat.Float2
			});
			// Identity until SetStaticDecalTransform is called, so decal positions are used as
			// given.
			Galbenor.LlMath.Matrix4SetIdentity(out m_mStaticDecalTransform);
		}

		/// <summary>
		/// Must run before any decal is drawn, because RenderDecal picks its texture from these
		/// resources by decal type.
		/// </summary>
		public void Initialise(SDecalRendererResources pResources)
		{
			m_pResources = pResources;
		}

		/// <summary>
		/// Drops the decal references but leaves the count and next slot as they were, unlike
		/// Reset.
		/// </summary>
		public void Terminate()
		{
			// Delete decals.
			for(uint i = 0; i < MAX_STATIC_DECALS; i ++)
			{
				m_aStaticDecals[i] = null;
			}
		}

		/// <summary>
		/// Empties the buffer so the next add goes to slot 0, and discards any transform set by
		/// SetStaticDecalTransform.
		/// </summary>
		public void Reset()
		{
			m_nStaticDecalCount = 0;
			m_nNextStaticDecalSlot = 0;

			for(uint i = 0; i < MAX_STATIC_DECALS; i ++)
			{
				m_aStaticDecals[i] = null;
			}

			Galbenor.LlMath.Matrix4SetIdentity(out m_mStaticDecalTransform);
		}

		/// <summary>
		/// Draws every stored decal immediately, oldest first, which leaves EndRender nothing to
		/// do.
		/// </summary>
		public void BeginRender()
		{
			for(uint i = 0; i < m_nStaticDecalCount; i ++)
			{
				uint j = i;
				// Once the buffer is full, reading starts at the next write slot, which holds the
				// oldest decal. With 100 slots and next slot 37, i = 0 reads slot 37 and i = 99
				// reads slot 36, the newest.
				if(m_nStaticDecalCount == MAX_STATIC_DECALS)
				{
					j = (m_nNextStaticDecalSlot + i) % MAX_STATIC_DECALS;
				}
				SStaticDecal dc = m_aStaticDecals[j];
				if(dc != null)
				{
					float decal_a = dc.fAlpha;
					// A positive lifetime fades the decal linearly with age and hides it once its
					// age reaches the lifetime; a lifetime of zero or less keeps its alpha fixed.
					if(dc.fLifeTime > 0.0f)
					{
						if(dc.fTime < dc.fLifeTime)
						{
							// Example: alpha 1.0, lifetime 2 and age 0.5 give 1.0 × (1 − 0.25) =
							// 0.75.
							decal_a *= (1.0f - (dc.fTime / dc.fLifeTime));
						}
						else
						{
							decal_a = 0.0f;
						}
					}

					// Only draw something if we can be seen
					if(decal_a > 0.0f)
					{
						// Build the colour
						Galbenor.Colour cDecalColour = dc.nColour;
						// The 0–1 alpha becomes a byte by truncation, so 0.75 becomes 191.
						int nColourA = (int)(decal_a * 255.0f);
						cDecalColour.SetAlpha((byte)nColourA);

						// Position the decal
						Vector3 vPosition;
						// The position is transformed as a point and the normal as a direction, so
						// only the position picks up the transform's translation.
						Galbenor.LlMath.Matrix4TransformVector3Point(out vPosition, dc.vPosition, m_mStaticDecalTransform);

						Vector3 vGroundNormal;
						Galbenor.LlMath.Matrix4TransformVector3(out vGroundNormal, dc.vNormal, m_mStaticDecalTransform);
						// Lifts the decal along world +Y after the transform, not along its
						// normal.
						if(dc.fZFudge > 0.0f)
						{
							Vector3 vFudge = new Vector3(0.0f, 1.0f, 0.0f);
							Galbenor.LlMath.Vector3Scale(out vFudge, ref vFudge, dc.fZFudge);
							Galbenor.LlMath.Vector3Add(out vPosition, ref vPosition, ref vFudge);
						}
						// Passing the same position as both object and ground gives RenderDecal a
						// height of zero, so the decal keeps its full computed alpha.
						RenderDecal(vPosition, vPosition, dc.fRadius, dc.eType, cDecalColour, vGroundNormal);
					}
				}
			}
		}

		public void EndRender()
		{
		}

		/// <summary>
		/// Builds one quad centred on the ground position, lying in the plane at right angles to
		/// the ground normal. It draws the quad with lighting and depth writes switched off and
		/// switches them back on afterwards.
		/// </summary>
		public void RenderDecal(Vector3 pvObjectPos, Vector3 pvGroundPos, float fRadius, EDecalTypes eType, Galbenor.Colour nColour, Vector3 pvGroundNormal)
		{
			// Only draw something if our parent is near the ground
			float fHeightAboveGround = Galbenor.LlMath.ClampFloat(pvObjectPos.Y - pvGroundPos.Y, 0.0f, ms_fHeightAboveGround);
			float fAlpha = nColour.Alpha();
			if(fHeightAboveGround < ms_fHeightAboveGround)
			{
				// Alpha falls linearly with height: at height 2.5, an alpha of 200 becomes (1 −
				// 0.25) × 200 = 150.
				float fShadowAlpha = (1.0f - fHeightAboveGround / ms_fHeightAboveGround) * fAlpha;
				Galbenor.Colour sColour = nColour;
				sColour.SetAlpha((byte)fShadowAlpha);
				Vector3 N = new Vector3(0.0f, 1.0f, 0.0f);

				// Generate decal.

				Vector3 vX, vY, vCentre;
				Vector4 vColour;
				DecalVertex[] vertex;

				// Figure out tangents.
				vY = new Vector3(0.0f, 0.0f, 1.0f);
				// A normal along Z is parallel to the seed tangent, where the cross product would
				// be zero, so fixed X and −Y axes are used instead.
				if((pvGroundNormal.X == 0.0f)&&(pvGroundNormal.Y == 0.0f))
				{
					vX = new Vector3(1.0f, 0.0f, 0.0f);
					vY = new Vector3(0.0f, -1.0f, 0.0f);
				}
				else
				{
					// X is Z cross the normal and Y is the normal cross X, which gives two
					// tangents at right angles to the normal and to each other.
					Galbenor.LlMath.Vector3CrossProduct(out vX, ref vY, ref pvGroundNormal);
					Galbenor.LlMath.Vector3Normalise(out vX, ref vX);
					Galbenor.LlMath.Vector3CrossProduct(out vY, ref pvGroundNormal, ref vX);
					Galbenor.LlMath.Vector3Normalise(out vY, ref vY);
				}

				// Figure out our centre position.
				Galbenor.LlMath.Vector3Scale(out vCentre, ref pvGroundNormal, 0.02f);
				// The centre is lifted 0.02 along the normal from the ground point.
				Galbenor.LlMath.Vector3Add(out vCentre, ref vCentre, ref pvGroundPos);

				// Build tangents.
				Galbenor.LlMath.Vector3Scale(out vX, ref vX, fRadius * 2.0f);
				// After scaling, each corner is the centre ± X ± Y, so a radius of 1 gives a quad
				// 4 units across on each axis.
				Galbenor.LlMath.Vector3Scale(out vY, ref vY, fRadius * 2.0f);

				// Byte colour channels become 0–1 floats for the vertices, and all four corners
				// share this one colour.
				vColour = new Vector4((float)sColour.Red() / 255, (float)sColour.Green() / 255, (float)sColour.Blue() / 255, (float)sColour.Alpha() / 255);
				vertex = new DecalVertex[4];
				// The corners −X+Y, +X+Y, −X−Y and +X−Y pair with the UVs (0,0), (1,0), (0,1) and
				// (1,1).
				vertex[0] = new DecalVertex(vCentre - vX + vY, vColour, new Vector2(0.0f, 0.0f));
				vertex[1] = new DecalVertex(vCentre + vX + vY, vColour, new Vector2(1.0f, 0.0f));
				vertex[2] = new DecalVertex(vCentre - vX - vY, vColour, new Vector2(0.0f, 1.0f));
				vertex[3] = new DecalVertex(vCentre + vX - vY, vColour, new Vector2(1.0f, 1.0f));

				// Set global/graphics state.
				GraphicsContext pContext = AppMain.GetContext();
				BasicProgram pProgram = AppMain.GetBasicProgram();
				BasicParameters pParameters = pProgram.Parameters;
				Vector3 vAmbientLightColour = new Vector3(1.0f, 1.0f, 1.0f);
				Matrix4 mWorld = Matrix4.Identity;
				pParameters.SetLightAmbient(ref vAmbientLightColour);
				// The lighting state is remembered so that lighting is switched back on at the end
				// only if it was on here.
				bool bLightingEnabled = pParameters.IsEnabled(BasicEnableMode.Lighting);
				if(bLightingEnabled)
					pParameters.Enable(BasicEnableMode.Lighting, false);
				pParameters.SetWorldCount(1);
				pParameters.SetWorldMatrix(0, ref mWorld);
				pContext.SetShaderProgram(pProgram);
				// The decal type doubles as an index into the resource textures.
				pContext.SetTexture(0, m_pResources.apTextures[(int)eType].texture);
				DepthFunc depthFunc = pContext.GetDepthFunc();
				// Depth writes are off while the quad is drawn, so the quad is still depth-tested
				// but writes nothing to the depth buffer.
				depthFunc.WriteMask = false;
				pContext.SetDepthFunc(depthFunc);

				// Tweak the default blend mode for some specific types
				switch(eType)
				{
					// These three types blend additively, weighted by source alpha; every other
					// type draws with whatever blend mode is already set.
					case EDecalTypes.EDECAL_BLOCK_GLOW:
					case EDecalTypes.EDECAL_DYNO_TARGET:
					case EDecalTypes.EDECAL_ICE_BLOCK_GLOW:
					{
						// Add the Src & Dest blend factors
						pContext.SetBlendFunc(
							Sce.PlayStation.Core.Graphics.BlendFuncMode.Add,
							Sce.PlayStation.Core.Graphics.BlendFuncFactor.SrcAlpha,
							Sce.PlayStation.Core.Graphics.BlendFuncFactor.One
						);
					}
					break;
				}

				// Render triangles.
				m_imm.ImmBeginQuads((uint)Galbenor.ESurfaceSide.ESS_BOTH);
				m_imm.ImmAddQuad(vertex);
				m_imm.ImmEndQuads();

				// Unset material state.
				pContext.SetBlendFunc(
					Sce.PlayStation.Core.Graphics.BlendFuncMode.Add,
					Sce.PlayStation.Core.Graphics.BlendFuncFactor.SrcAlpha,
					Sce.PlayStation.Core.Graphics.BlendFuncFactor.OneMinusSrcAlpha
				);
				// The blend mode has just been reset to standard source-alpha blending for every
				// type, and depth writes are turned on whatever they were before.
				depthFunc.WriteMask = true;
				pContext.SetDepthFunc(depthFunc);
				pContext.SetShaderProgram(null);
				if(bLightingEnabled)
					pParameters.Enable(BasicEnableMode.Lighting, true);
			}
		}

		/// <summary>
		/// Ages each stored decal by the frame delta, visiting the slots in the same order as
		/// BeginRender, which turns the age into the lifetime fade.
		/// </summary>
		public void Update(float fTimeDelta)
		{
			// Update special effect decals.
			for(uint i = 0; i < m_nStaticDecalCount; i ++)
			{
				uint j = i;
				if(m_nStaticDecalCount == MAX_STATIC_DECALS)
				{
					j = (m_nNextStaticDecalSlot + i) % MAX_STATIC_DECALS;
				}
				SStaticDecal dc = m_aStaticDecals[j];
				if(dc != null)
				{
					dc.fTime += fTimeDelta;
				}
			}
		}

		/// <summary>
		/// Stores the decal object itself and resets its age to zero, so the caller's instance is
		/// both changed and held.
		/// </summary>
		public void AddStaticDecal(SStaticDecal pDecal)
		{
			// Store new decal
			m_aStaticDecals[m_nNextStaticDecalSlot] = pDecal;
			m_aStaticDecals[m_nNextStaticDecalSlot].fTime = 0.0f;

			// Setup required class variables so tha tpoint to the next slot.

			m_nNextStaticDecalSlot = (m_nNextStaticDecalSlot + 1) % MAX_STATIC_DECALS;
			// Once the count reaches MAX_STATIC_DECALS it stays there, and each add overwrites the
			// oldest decal.
			if(m_nStaticDecalCount < MAX_STATIC_DECALS)
				m_nStaticDecalCount++;

			// Fade the alpha of existing decals, to prevent them from just popping off.
			// In testing, 16 seems a reasonable amount of decals to fade.
			const uint nDecals = 16;
			// The window starts at the new next slot, so it covers the oldest decals, the next
			// ones to be overwritten. A decal enters the window about 16 adds before it is
			// replaced, and its alpha steps down by 1/16 on each of those adds.
			for(uint i = 0; i < nDecals; i ++)
			{
				uint j = (m_nNextStaticDecalSlot + i) % MAX_STATIC_DECALS;
				if(m_aStaticDecals[j] != null)
				{
					// Alpha is never taken below 1/16 here, and empty slots are skipped.
					if(m_aStaticDecals[j].fAlpha > (1.0f/16))
					{
						m_aStaticDecals[j].fAlpha -= (1.0f/16);
					}
				}
			}
		}

		/// <summary>
		/// Copies the matrix, so later changes to the caller's matrix have no effect until this is
		/// called again.
		/// </summary>
		public void SetStaticDecalTransform(ref Matrix4 pmTransform)
		{
			m_mStaticDecalTransform = pmTransform;
		}

		public SMaterial GetMaterial(EDecalTypes eType)
		{
			// can't support this, unencapsulated dependency on global context/resources
			// this decal code is only designed to be used in the actual game, not generally

			return null;
		}

		/// <summary>
		/// Height at or above which RenderDecal draws nothing.
		/// </summary>
		const float ms_fHeightAboveGround = 10.0f;

		/// <summary>
		/// Shared instance used by the rest of the game.
		/// </summary>
		public static CDecalRenderer g_DecalRenderer = new CDecalRenderer();
	}
}
