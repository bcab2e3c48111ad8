using System.IO;
using Sce.PlayStation.Core;

namespace Galbenor
{
	/// <summary>
	/// Base value plus allowed variation for a randomised particle property.
	/// </summary>
	public class SParticleFloatVar
	{
		public float fBase;
		public float fVar;
	
		public SParticleFloatVar()
		{
			
		}
	}
	
	//
	// Public
	//
	
	public class SParticleEffectObject
	{
		/// <summary>
		/// Next effect in an intrusive singly linked list, with null at the end.
		/// </summary>
		public SParticleEffectObject pNext;				// For linked-list usage
		public Matrix4 mPos;					// This gets set every frame
		public float fEffectLifeTime;
		public uint nPriority;					// REQUIRED
		public uint nGroup;						// REQUIRED
		public Vector3 vBoundMin;				// Initial AABB as defined in particle data
		public Vector3 vBoundMax;				// Initial AABB as defined in particle data
		public uint nEmitters;
		public SParticleEmitterObject[] asParticleEmitter;	// The emitters in this effect
	
		public SParticleEffectObject()
		{
			
		}
	}
	
	public class SParticleKeyFrame
	{
		// Serialised
		public float fTime;
		/// <summary>
		/// Stored as a reciprocal so the key-to-key fraction can be found by multiplying instead of
		/// dividing.
		/// </summary>
		public float fOOKeyDuration;
		public Colour nColour;
		public float fMotionRandomness;
		public float fSpin;
		public float fSizeX;
		public float fSizeY;
		public float fWeight;
		public float fSpeed;
		
		/// <summary>
		/// Fields are read in a fixed order from the stream, 36 bytes per keyframe. Reordering
		/// these reads breaks existing data, and a short stream throws EndOfStreamException.
		/// </summary>
		public SParticleKeyFrame( BinaryReader reader )
		{
			this.fTime = reader.ReadSingle();
			this.fOOKeyDuration = reader.ReadSingle();
			this.nColour.SetRaw( reader.ReadUInt32() );
			this.fMotionRandomness = reader.ReadSingle();
			this.fSpin = reader.ReadSingle();
			this.fSizeX = reader.ReadSingle();
			this.fSizeY = reader.ReadSingle();
			this.fWeight = reader.ReadSingle();
			this.fSpeed = reader.ReadSingle();
		}
	}
	
	public class SParticle
	{
		public SParticle pNext;
		
		public float fTime;				// current lifetime
		public float fEnd;				// end of lifetime
		/// <summary>
		/// A reciprocal of the lifespan, so normalised age is fTime * fOOLifeSpan.
		/// </summary>
		public float fOOLifeSpan;			// one over lifespan
		
		public Vector3 vPos;
		public Vector3 vVel;
		public float fSpin;				// spin
		
		public uint nKeyFrame;			// current keyframe we are on
		
		public uint nSet;
		public SParticleEmitterObject pEmitterObj;
		
		public SParticle()
		{
		}
	}
}
