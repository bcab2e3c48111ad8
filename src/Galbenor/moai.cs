using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;


using TelviLin;

namespace Galbenor
{
#region enums

	public enum ESoundVolumeGroup
	{
		ESVG_SOUND_EFFECTS = 0,
		ESVG_AMBIENT_SOUND_EFFECTS,
		ESVG_MUSIC,
				
		EMAX_SOUND_VOLUME_GROUPS
	}

	public enum EChannelType
	{
		CHANNEL_TYPE_SFX = 0,
		CHANNEL_TYPE_STREAM
	}

	public enum ELightType
	{
		ELT_AMBIENT = 0,			// Ambient light
		ELT_DIRECTIONAL,			// Directional light
		ELT_POINT					// Point light
	}

	public enum ERenderPriorities
	{
		ERP_SCREEN_CLEAR		= 0,
		ERP_BACKGROUND			= 49,
		ERP_FLOOR				= 50,
		/// <summary>
		/// Shares the value 50 with ERP_FLOOR, so the floor and the environment fall in the same
		/// priority band.
		/// </summary>
		ERP_ENVIRONMENT			= 50,
		ERP_FLOOR_DECALS		= 60,
		ERP_OBJECTS				= 70,
		/// <summary>
		/// Alpha layers use the values from 100 to 140 inclusive, between the objects at 70 and the
		/// particles at 200.
		/// </summary>
		ERP_ALPHA_LAYERS_START	= 100,
		ERP_ALPHA_LAYERS_END	= 140,
		ERP_PFX					= 200,
		ERP_BLOOM				= 202,
		ERP_GUI					= 240
	}

	internal enum EParticleOrientation
	{							// Particle System Particle Orientation
		EPO_SCREEN,				// Orient to Screen
		EPO_EMITTER,			// Orient to Emitter
		EPO_VELOCITY			// Orient to Particle Velocity
	}

	internal enum EParticleSystemFlags				// Particle System Flags
	{
		/// <summary>
		/// Bit flags, so several can be set on one system at once.
		/// </summary>
		EPSF_ATTACH_TO_EMITTER		= 1 << 0, // Attach the emitter to the effect
		EPSF_COLLISION_DETECTION	= 1 << 1, // Do collision detection on each particle
		EPSF_TRANSIENT				= 1 << 2  // Is the effect transient in a scene
	}

	internal enum EParticleEmitterType // The type of particle emitter
	{
		EPET_CONE,														// Emitter has a spherical dome emission cone
		EPET_PYRAMID													// Emitter has a pyramid emission cone
	}

	internal enum EParticleEmitterFlags		// Particle Emitter Flag Masks
	{
		/// <summary>
		/// Bit flags kept together in one mask. Clearing EPEF_SPAWNING and setting EPEF_DEAD are
		/// separate steps.
		/// </summary>
		EPEF_SPAWNING		= 1 << 0,		// The emitter is actively spawning particles
		EPEF_DEAD			= 1 << 1,		// The emitter is dead and can be cleaned up
		EPEF_PART_OF_EFFECT	= 1 << 2,		// The emitter is part of an effect
		EPEF_BOUNDED		= 1 << 3,		// Is the emitter bounded by other emitters or other spatial constraint
		EPEF_2D_EFFECT		= 1 << 4,		// Use orthogonal rendering, no z pressure for the particles
		EPEF_PAUSED			= 1 << 5		// Deactivates the emitter and all of it's particles until unpaused
	}

	// Emitter flags as the particle system tests them: the runtime ones are the EParticleEmitterFlags bits
	internal enum SParticleEmitterFlags
	{
		ENABLED				= (int)EParticleEmitterFlags.EPEF_SPAWNING,
		DESTROYED			= (int)EParticleEmitterFlags.EPEF_DEAD,
		OWNER				= (int)EParticleEmitterFlags.EPEF_PART_OF_EFFECT,
		BOUND_TO_EFFECT		= (int)EParticleEmitterFlags.EPEF_BOUNDED,
		IGNORE_EMIT_GROUP	= (int)EParticleEmitterFlags.EPEF_PAUSED,
		ATTACHED			= 1 << 6,		// Particles move with the effect
		CONVEX				= 1 << 7		// Particles keep their own plane
	}

	internal enum SParticleEmitTypes	// Emitter type of an effect file
	{
		POINT,
		CIRCLE
	}

	internal enum SPBlendMode			// Blend mode of an effect file
	{
		NORMAL,
		SUB,
		ADD,
		REVERSE_SUB,
		SCREEN,
		REVERSE_SUB_SCREEN
	}

	public enum EMoaiRenderPass			// Render pass a shape is drawn in
	{
		EMOAI_PASS_LIT_3D
	}

	public enum ESurfaceSide
	{
		ESS_BOTH = 1					// Also the quad count the decal renderer begins with
	}
	
	public enum ESceneNodeType		// Types of node
	{
		ESNT_LIGHT,					// Scene Node is a Light
		ESNT_SHAPE,					// Scene Node is a Shape
		ESNT_SPHERE,				// Scene Node is a Sphere
		ESNT_CAPSULE,				// Scene Node is a Capsule
		ESNT_BOX,					// Scene Node is a Box
		ESNT_WATERPLANE,			// Scene Node is a Grid Object Water Plane
		ESNT_FLUID,					// Scene Node is a Fluid Simulation
		ESNT_BLITBUFFER				// Scene node is an offscreen blit buffer renderer
	}

	public enum EShapeAnimFlags					// Animation Behaviour Flags
	{
		/// <summary>
		/// Bit flags, so an animation can be looped, manually updated and persistent at the same
		/// time.
		/// </summary>
		ESAF_LOOPED = (1 << 0),					// Should the animation be looped or just clamped
		ESAF_MANUAL_UPDATE = (1 << 1),			// Has animation been manual set, no automatic update by scene node
		ESAF_PERSISTENT = (1 << 2)				// Animation isn't reset by stopping the node
	}
	
	public enum EMaterialParameterModifier			// Material Animation Type
		{
		EMPM_DISABLE = 0,							// Disable the setting, use base value
		EMPM_REPLACE,								// Replace the base value with the animated value
		EMPM_ADD,									// Add to the base value
		EMPM_SUBTRACT,								// Subtract from the base value
		EMPM_MULTIPLY,								// Multiply the base value by...
		EMPM_CALLBACK								// Use a callback function to blend values
		}

	public enum EShapeMorphModifier				// Morph Animation Type
		{
		ESMM_DISABLE = 0,							// Disable the setting, use base value
		ESMM_REPLACE,								// Replace the base value with the animated value
		ESMM_ADD,									// Add to the base value
		ESMM_MULTIPLY,								// Multiply the base value by...
		}

// System language
	public enum ESystemLanguage
	{
		/// <summary>
		/// Zero is the default for a new or cleared value, so an uninitialised language reads as
		/// unknown.
		/// </summary>
		ELANGUAGE_UNKNOWN = 0,
		ELANGUAGE_ENGLISH,
		ELANGUAGE_AMERICAN,
		ELANGUAGE_JAPANESE,
		ELANGUAGE_FRENCH,
		ELANGUAGE_SPANISH,
		ELANGUAGE_GERMAN,
		ELANGUAGE_ITALIAN,
		ELANGUAGE_DUTCH,
		ELANGUAGE_PORTUGUESE,
		ELANGUAGE_RUSSIAN,
		ELANGUAGE_KOREAN,
		ELANGUAGE_CHINESE_TRADITIONAL,
		ELANGUAGE_CHINESE_SIMPLIFIED,
		ELANGUAGE_FINNISH,
		ELANGUAGE_SWEDISH,
		ELANGUAGE_DANISH,
		ELANGUAGE_NORWEGIAN,
		ELANGUAGE_POLISH,
		ELANGUAGE_FRENCH_NOA,
		ELANGUAGE_SPANISH_NOA,
	};

#endregion
#region structs

	public struct SRay
	{
		public Vector3 vOrigin;			// Ray origin point
		public Vector3 vNormal;			// Ray normal
	};

	public struct SPlane
	{
		public Vector3 vNormal;			// Normal of the plane
		/// <summary>
		/// A point p lies on the plane when dot(vNormal, p) equals fDistance, provided vNormal has
		/// unit length.
		/// </summary>
		public float fDistance;			// Distance above zero, as determined by the normal, of the plane
	};

	public struct SAABB
	{
		public Vector3 vMin;			// Minimum point of the aabb
		public Vector3 vMax;			// Maximum point of the aabb
	};

	public struct SSaveGameHeader
	{
		/// <summary>
		/// Three uints make this header 12 bytes.
		/// </summary>
		public uint nTotalSize;
		public uint nTitleID;
		/// <summary>
		/// Gives how many chunk headers follow, each one with its data.
		/// </summary>
		public uint nNumberOfChunks; // The number of chunks in the file
	};

	/// <summary>
	/// Four uints make exactly 16 bytes. nPad exists only to reach that size.
	/// </summary>
	public struct SSaveGameChunkHeader
	{
		public uint nChunkID;
		public uint nVersion;
		/// <summary>
		/// The next chunk begins 16 + nLength bytes after the start of this header. For example,
		/// with nLength 48 the next header is 64 bytes further on.
		/// </summary>
		public uint nLength; // Size of this chunk NOT including the chunk header
		public uint nPad;	// Padding to get to 16
	}

#endregion

}
