/*
 * Runs a particle effect system: effects are loaded from binary files in the particles asset
 * folder, instanced into an SParticleSystem, advanced over time, and drawn as textured quads. The
 * system holds three singly linked lists of effect instances, emitter instances and live
 * particles. CreateEffect pushes an effect and its emitters onto these lists. Update ages and
 * moves particles, spawns new ones through SpawnParticles and GetParticleSpawnPosition, and
 * unlinks emitters and effects once they are marked destroyed and have no live particles. Render
 * then sorts the particle list into texture/blend batches and draws each batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using System.IO;
using TelviLin;

namespace Galbenor {
    /// <summary>
    /// Static description of one emitter, read from an effect file. Emitter instances in a running
    /// system point to it and share its data.
    /// </summary>
    public class SParticleEmitter
    {
        /// <summary>
        /// Hash of the texture path string. Render adds this to nBlendMode to decide which
        /// particles share a draw batch.
        /// </summary>
        public int              nTextureHash;
        /// <summary>
        /// Stays null when the texture fails to load, because that exception is swallowed in the
        /// constructor.
        /// </summary>
        public Texture2D        pTexture;
        public uint             nBlendMode;
        public uint             nFlags;
        public uint             eOrientation;
        public uint             eEmitterType;
        public uint             nKeyFrameSets;
        /// <summary>
        /// Indexed as [set][key]. Each spawned particle picks one set at random and walks its keys
        /// as it ages.
        /// </summary>
        public SParticleKeyFrame[][] pKeyFrameSet ;
        /// <summary>
        /// Each randomised value is computed as fBase + RandomUnitFloat() * fVar. For example, a
        /// base of 10 with a variance of 4 gives results from 10 up to 14 as the factor grows.
        /// </summary>
        public SParticleFloatVar sVarRate;
        public SParticleFloatVar sVarLife;
        public SParticleFloatVar sVarSpeed;
        /// <summary>
        /// GetParticleSpawnPosition picks the spawn direction angle between fInnerAngle and
        /// fOuterAngle, and the X offset between fInnerSize and fOuterSize.
        /// </summary>
        public float            fInnerAngle;
        public float            fOuterAngle;
        public float            fInnerSize;
        public float            fOuterSize;
        /// <summary>
        /// Upper bound of the random distance along the spawn direction.
        /// </summary>
        public float            fRange;

        /// <summary>
        /// Reads the fields in exactly the order they are stored in the file, so reordering any of
        /// these reads breaks every following field. The reader must be positioned at the start of
        /// an emitter record.
        /// </summary>
        public SParticleEmitter(BinaryReader reader)
        {
            nFlags = reader.ReadUInt32();
            eOrientation = reader.ReadUInt32();
            eEmitterType = reader.ReadUInt32();

            sVarRate = new SParticleFloatVar();
            sVarRate.fBase = reader.ReadSingle();
            sVarRate.fVar = reader.ReadSingle();
            sVarLife = new SParticleFloatVar();
            sVarLife.fBase = reader.ReadSingle();
            sVarLife.fVar = reader.ReadSingle();
            sVarSpeed = new SParticleFloatVar();
            sVarSpeed.fBase = reader.ReadSingle();
            sVarSpeed.fVar = reader.ReadSingle();
            fInnerAngle = reader.ReadSingle();
            fOuterAngle = reader.ReadSingle();
            fInnerSize = reader.ReadSingle();
            fOuterSize = reader.ReadSingle();
            fRange = reader.ReadSingle();
            nBlendMode = reader.ReadUInt32();

            // The texture path is stored as a 32-bit length followed by that many characters, read
            // with ReadChars in the reader's text encoding.
            int nLength = reader.ReadInt32();
            string textureLocator = new string(reader.ReadChars(nLength));

            // A missing or unreadable texture does not stop the load. The emitter is still built
            // and its keyframes are still read.
            try
            {
                pTexture = new Texture2D("/Application/assets/particles/" + textureLocator, true);
            }
            catch { }

            // Hashes the path rather than the texture object, so emitters that name the same file
            // land in the same batch even though each one loads its own Texture2D.
            nTextureHash = textureLocator.GetHashCode();

            // read keyframes
            nKeyFrameSets = reader.ReadUInt32();
            // A single key count applies to every set, so all sets are the same length. Render and
            // Update read key nKeyFrame + 1, so each set needs at least two keys.
            uint nNKeyFrames = reader.ReadUInt32();

            // Jagged array of nKeyFrameSets rows. Each key is read from the stream in set-major
            // order.
            pKeyFrameSet = new SParticleKeyFrame[nKeyFrameSets][];
            for (uint i = 0; i < nKeyFrameSets; ++i) {
                pKeyFrameSet[i] = new SParticleKeyFrame[nNKeyFrames];
                for (uint j = 0; j < nNKeyFrames; ++j) {
                    pKeyFrameSet[i][j] = new SParticleKeyFrame(reader);
                }
            }
        }
    };

    /// <summary>
    /// Live instance of an emitter inside a running system. It links into SParticleSystem.pEmitter
    /// and is also held in its effect's asParticleEmitter array.
    /// </summary>
    public class SParticleEmitterObject
    {
        /// <summary>
        /// Next emitter in the system-wide list. CreateEffect chains an effect's emitters together
        /// and then to the previous list head.
        /// </summary>
        public SParticleEmitterObject pNext;
        public SParticleEffectObject pEffect;
        public SParticleEmitter pEmitter;
        /// <summary>
        /// Time at which the next particle is due. SpawnParticles advances it in steps of 1/rate,
        /// so a fractional part of a particle carries over to the next update.
        /// </summary>
        public float fEmitTime;
        /// <summary>
        /// The emitter's own clock, advanced by Update with the group-filtered frame time.
        /// </summary>
        public float fTime;
        public uint nFlags;
        /// <summary>
        /// Count of live particles that point to this instance. SpawnParticles increments it and
        /// Update decrements it on death. The instance is only unlinked once this count reaches
        /// zero.
        /// </summary>
        public uint nParticles;
    };

    /// <summary>
    /// Effect definition loaded from a .PTL file: a header followed by nEmitters emitter records.
    /// </summary>
    public class SParticleEffect
    {
        public uint nEmitters;
        public SParticleEmitter[] asEmitter;

        /// <summary>
        /// Every exception is swallowed. If the file is missing, asEmitter stays null and nEmitters
        /// stays 0, so CreateEffect builds an effect with no emitters.
        /// </summary>
        public SParticleEffect(string filename) {
            try
            {
                using (BinaryReader reader = new BinaryReader(System.IO.File.OpenRead(
                    "/Application/assets/particles/" + filename + ".PTL")))
                {
                    // Emitters are only read when the first word matches the expected file tag.
                    // Otherwise the object is left empty.
                    if (reader.ReadUInt32() == 0x50544C45u)
                    {
                        nEmitters = reader.ReadUInt32();
                        asEmitter = new SParticleEmitter[nEmitters];
                        for (uint i = 0; i < nEmitters; ++i)
                        {
                            asEmitter[i] = new SParticleEmitter(reader);
                        }
                    }
                }
            }
            catch { }
        }
    };

    /// <summary>
    /// State of one particle system instance. The three list heads are owned here and rebuilt by
    /// CreateEffect, Update and Clear.
    /// </summary>
    public class SParticleSystem
    {
        /// <summary>
        /// Quad batcher whose vertex formats match the field order of ParticleVertex.
        /// </summary>
        public ImmediateMode3DQuads<ParticleVertex> m_imm;
        public uint nMaxParticles;
        public uint nFrameID;
        /// <summary>
        /// Head of the live particle list. New particles are pushed at the front, and Update
        /// unlinks dead ones in place.
        /// </summary>
        public SParticle pParticle;

        /// <summary>
        /// Head of the emitter instance list, covering every effect.
        /// </summary>
        public SParticleEmitterObject pEmitter;
        /// <summary>
        /// Head of the effect instance list. The newest effect comes first.
        /// </summary>
        public SParticleEffectObject pEffect;

        /// <summary>
        /// Update moves unattached particles along vWindDirection at fWindSpeed plus a random share
        /// of fWindRandom, but only while fWindSpeed is above zero.
        /// </summary>
        public Vector3 vWindDirection;
        public float fWindSpeed;
        public float fWindRandom;
        /// <summary>
        /// Multiplies every emitter's spawn rate. At 0 the rate becomes zero and SpawnParticles
        /// emits nothing.
        /// </summary>
        public float fSpawnRateScale;
    };

    /// <summary>
    /// Vertex layout for the quad batcher. The field order must match the Float4, Float3, Float4,
    /// Float2 formats passed in Create.
    /// </summary>
    public struct ParticleVertex
    {
        public Vector4 Position;
        public Vector3 Normal;
        public Vector4 Color;
        public Vector2 TexCoord;

        /// <summary>
        /// Widens the position to w = 1 and zeroes the normal. Render turns lighting off, so the
        /// normal is not used for shading.
        /// </summary>
        public ParticleVertex(Vector3 pos, Vector4 col, Vector2 tex)
        {
            Position = pos.Xyz1;
            Color = col;
            TexCoord = tex;
            Normal = Vector3.Zero;
        }
    };

    /// <summary>
    /// Static functions that act on an SParticleSystem passed in. The class itself holds no state.
    /// </summary>
    public class LlParticleSystem
    {
        public LlParticleSystem() {}

        /// <summary>
        /// Builds an empty system with a quad batcher on the application context. nParticles2D is
        /// not read.
        /// </summary>
        public static SParticleSystem Create(uint nParticles3D, uint nParticles2D)
        {
            SParticleSystem pVar = new SParticleSystem();
            pVar.m_imm = new ImmediateMode3DQuads<ParticleVertex>(AppMain.GetContext(), 4096,
                VertexFormat.Float4, VertexFormat.Float3, VertexFormat.Float4, VertexFormat.Float2);
            // Must be 1 rather than the default 0, or every emitter's rate would be scaled to
            // zero.
            pVar.fSpawnRateScale = 1.0f;
            
            pVar.nMaxParticles = nParticles3D;

            return pVar;
        }

        /// <summary>
        /// Tears down a system by clearing all its lists. The quad batcher is left as it is.
        /// </summary>
        public static void  LlParticleSystemDestroy(SParticleSystem pVar)
        {
            Clear(pVar);
        }

        /// <summary>
        /// Walks each list and cuts every link as it goes, so particles, emitters and effects no
        /// longer reference one another. Afterwards the list heads are null. A null system is
        /// ignored.
        /// </summary>
        public static void  Clear(SParticleSystem pVar) {
            if (pVar == null)
                return;

            // clear active particles
            SParticle pParticle= pVar.pParticle;
            SParticle pNextParticle;
            for (; pParticle!= null; pParticle= pNextParticle)
            {
                // The next pointer is saved before the current link is cut, otherwise the walk
                // would stop after the first node.
                pNextParticle= pParticle.pNext;
                pParticle.pNext = null;
                pParticle.pEmitterObj = null;
            }
            pVar.pParticle = null;

            // clear emitters
            SParticleEmitterObject pEmitter = pVar.pEmitter;
            SParticleEmitterObject pNextEmitter;
            for (; pEmitter != null; pEmitter = pNextEmitter)
            {
                pNextEmitter = pEmitter.pNext;
                pEmitter.pNext = null;
                pEmitter.pEffect = null;
                pEmitter.pEmitter = null;
            }
            pVar.pEmitter = null;

            // clear effects
            SParticleEffectObject pEffect = pVar.pEffect;
            SParticleEffectObject pNextEffect;
            for (; pEffect != null; pEffect = pNextEffect)
            {
                pNextEffect = pEffect.pNext;
                pEffect.pNext = null;

                // Uses the array length rather than nEmitters, and empties every slot before
                // dropping the array itself.
                for (uint i = 0; i < pEffect.asParticleEmitter.Length; ++i)
                {
                    pEffect.asParticleEmitter[i] = null;
                }

                pEffect.asParticleEmitter = null;
            }
            pVar.pEffect = null;

            // Only the wind speed is reset. Wind direction, randomness and spawn scale keep their
            // values.
            pVar.fWindSpeed = 0.0f;
        }

        /// <summary>
        /// Instantiates an effect definition. It creates one emitter instance per definition
        /// emitter, chains them in array order, splices the whole chain in front of the system's
        /// emitter list, then pushes the effect onto the effect list. The returned object is also
        /// referenced by the system lists.
        /// </summary>
        public static SParticleEffectObject CreateEffect( SParticleSystem pVar, SParticleEffect pEffect ) {
            // initialise effect
            SParticleEffectObject pEffectObj = new SParticleEffectObject();
            pEffectObj.nEmitters = pEffect.nEmitters;
            LlMath.Matrix4SetIdentity(out pEffectObj.mPos);
            // Starting defaults are priority 200, group 1 and lifetime -1. Update only counts the
            // lifetime down while it is above zero, so -1 means the effect lives until it is
            // destroyed.
            pEffectObj.nPriority = 200;
            pEffectObj.fEffectLifeTime = -1.0f;
            pEffectObj.nGroup = 1;

            pEffectObj.asParticleEmitter = new SParticleEmitterObject[pEffect.nEmitters];

            // initialise emitters
            uint nEmitters = pEffect.nEmitters; 
            for (int i = 0; i < nEmitters; ++i) {
                SParticleEmitterObject pEmitterObj = new SParticleEmitterObject();
                pEffectObj.asParticleEmitter[i] = pEmitterObj;

                SParticleEmitter pEmitter = pEffect.asEmitter[i];
                pEmitterObj.pEmitter = pEmitter;
                pEmitterObj.fEmitTime = 0.0f;
                pEmitterObj.fTime = 0.0f;
                // OWNER makes Update drop this instance's emitter reference when the instance is
                // unlinked.
                pEmitterObj.nFlags = (uint)(SParticleEmitterFlags.ENABLED |
                                                SParticleEmitterFlags.OWNER);  // initially owned by effect
                pEmitterObj.nParticles = 0;
                pEmitterObj.pEffect = pEffectObj;

                // Link to last emitter
                if (i > 0)
                    pEffectObj.asParticleEmitter[i - 1].pNext = pEffectObj.asParticleEmitter[i];
            }
            // Link last effect emitter to current emitter list
            if (nEmitters > 0) {
                // With zero emitters the list is left alone. Such an effect has no emitters to
                // wait for, so the next Update removes it.
                pEffectObj.asParticleEmitter[nEmitters - 1].pNext = pVar.pEmitter;
                pVar.pEmitter = pEffectObj.asParticleEmitter[0];
            }
            
            // Link effect to current effect list
            pEffectObj.pNext = pVar.pEffect;
            // The effect is pushed at the head, so effects are kept newest first.
            pVar.pEffect = pEffectObj;

            return pEffectObj;
        }

        /// <summary>
        /// Only marks the emitter. Clearing ENABLED stops spawning, and Update unlinks the instance
        /// later, once its live particles have died out.
        /// </summary>
        public static void DestroyEmitter( SParticleEmitterObject pEmitterObj )
        {
            // Remove enabled flag and make sure destroyed flag set
            pEmitterObj.nFlags &= ~(uint)(SParticleEmitterFlags.ENABLED); 
            pEmitterObj.nFlags |= (uint)SParticleEmitterFlags.DESTROYED;
        }

        /// <summary>
        /// Marks every emitter of the effect as destroyed. Update removes the effect itself after
        /// all of those emitters are particle-free.
        /// </summary>
        public static void DestroyEffect(SParticleEffectObject pEffectObj)
        {
            // Destroy sub-emitters if effect has any
            if (pEffectObj.asParticleEmitter != null)
            {
                uint nEmitters = pEffectObj.nEmitters;
                for (uint i = 0;  i < nEmitters; ++i)
                {
                    DestroyEmitter(pEffectObj.asParticleEmitter[i ]);
                }
            }
        }

        /// <summary>
        /// ORs the given bits into every emitter instance of the effect.
        /// </summary>
        public static void SetEffectEmitterFlag(SParticleEffectObject pEffectObj, uint nFlag)
        {
            for (uint i = 0; i < pEffectObj.nEmitters; ++i)
            {
                pEffectObj.asParticleEmitter[i].nFlags |= nFlag;
            }
        }

        /// <summary>
        /// Clears the given bits on every emitter instance of the effect.
        /// </summary>
        public static void ClearEffectEmitterFlag(SParticleEffectObject pEffectObj, uint nFlag)
        {
            for (uint i = 0; i < pEffectObj.nEmitters; ++i)
            {
                pEffectObj.asParticleEmitter[i].nFlags &= ~nFlag;
            }
        }

        /// <summary>
        /// Toggles ENABLED on each emitter. Re-enabling an emitter that is already DESTROYED does
        /// not restart spawning, because SpawnParticles also requires DESTROYED to be clear.
        /// </summary>
        public static void EnableEffect( SParticleEffectObject pEffectObj, bool bEnable )
        {
            uint nEmitters = pEffectObj.nEmitters;
            for (int i = 0; i < nEmitters; ++i)
            {
                SParticleEmitterObject pEmitterObj = pEffectObj.asParticleEmitter[i];
                if (bEnable) {
                    pEmitterObj.nFlags |= (uint)SParticleEmitterFlags.ENABLED;
                } else {
                    pEmitterObj.nFlags &= ~(uint)SParticleEmitterFlags.ENABLED;
                }
            }
        }

        /// <summary>
        /// Picks a random spawn point and velocity for a CIRCLE or POINT emitter. For example, with
        /// angle 0 the direction is (0, 1, 0) and the local position is (fSize, fRange, 0) before
        /// the random Y rotation. Any other emitter type yields zero position and zero velocity.
        /// </summary>
        private static void GetParticleSpawnPosition(out Vector3 pvVelocity, out Vector3 pvPosOut, SParticleEmitterObject pEmitterObj) {
            SParticleEmitter pEmitter = pEmitterObj.pEmitter;
            switch (pEmitter.eEmitterType) {
                case (uint)SParticleEmitTypes.CIRCLE:
                case (uint)SParticleEmitTypes.POINT:
                    // Scales the range and angle by independent random factors, so both the
                    // distance and the direction vary from one particle to the next.
                    float fRange = pEmitter.fRange * LlMath.RandomUnitFloat();
                    float fAngle = pEmitter.fInnerAngle +
                        (pEmitter.fOuterAngle - pEmitter.fInnerAngle) * LlMath.RandomUnitFloat();
                    // A full turn in radians, so the spawn plane is rotated to a random heading
                    // about Y.
                    float fRotationY = LlMath.RandomUnitFloat() * 6.2831855f;
                    float fSize = pEmitter.fInnerSize +
                        (pEmitter.fOuterSize - pEmitter.fInnerSize) * LlMath.RandomUnitFloat();

                    // generate shapeless vector
                    Vector3 vTranslation = new Vector3();
                    // The direction lies in the local XY plane. Sin goes on X and cos on Y, so an
                    // angle of 0 points straight up.
                    vTranslation.X = LlMath.Sin(fAngle);
                    vTranslation.Y = LlMath.Cos(fAngle);
                    vTranslation.Z = 0.0f;

                    Vector3 vLoalPos = new Vector3();
                    // fSize shifts only X. The offset is applied before the rotation, so it ends
                    // up as a radial offset once the random Y rotation is applied.
                    vLoalPos.X = vTranslation.X * fRange + fSize;
                    vLoalPos.Y = vTranslation.Y * fRange;
                    vLoalPos.Z = 0.0f;

                    Matrix4 mTransform = new Matrix4();
                    LlMath.Matrix4SetIdentity(out mTransform);
                    // The matrix starts as identity and then becomes a pure Y rotation.
                    LlMath.Matrix4SetRotationY(ref mTransform, fRotationY);

                    // Unattached emitters spawn straight into world space through the effect
                    // matrix. Attached ones stay effect-local, and Render applies mPos each frame
                    // instead.
                    if (((int)pEmitter.nFlags & (int)SParticleEmitterFlags.ATTACHED) == 0 && pEmitterObj.pEffect != null)
                    {
                        Matrix4 vPos = pEmitterObj.pEffect.mPos;
                        LlMath.Matrix4Multiply(out mTransform, ref mTransform, ref vPos);
                    }
                    
                    // Position uses the point transform, which includes translation. The direction
                    // below uses the vector transform, so it is only rotated.
                    LlMath.Matrix4TransformVector3Point(out pvPosOut,  vLoalPos, mTransform);

                    // Transform direction by 
                    LlMath.Matrix4TransformVector3(out vTranslation, vTranslation, mTransform);

                    // Scale speed
                    float fSpeed = pEmitter.sVarSpeed.fBase +
                        LlMath.RandomUnitFloat() * pEmitter.sVarSpeed.fVar;

                    // Velocity is the transformed unit direction times a speed drawn from
                    // sVarSpeed.
                    LlMath.Vector3Scale(out pvVelocity,  ref vTranslation, fSpeed);
                    break;

                // Other emitter types yield no offset and no velocity, so particles start at the
                // origin and stay still.
                default:
                    pvVelocity = Vector3.Zero;
                    pvPosOut = Vector3.Zero;
                    break;
            }
        }

        /// <summary>
        /// Spawns this frame's particles for one emitter and returns the emitter's next emit time.
        /// Each new particle starts at its own scheduled emit time, not at the current time.
        /// Example: fTime 1.0, delta 0.05, fEmitTime 1.0, rate 30 gives 1.5, truncated to 1 spawn,
        /// and returns about 1.033. The leftover half particle is emitted on the next update.
        /// </summary>
        private static float SpawnParticles(SParticleSystem pVar, SParticleEmitterObject pEmitterObj, float fTimeDelta)
        {
            SParticleEmitter pEmitter = pEmitterObj.pEmitter;

            // Update particles spawn
            float fTime = pEmitterObj.fTime + fTimeDelta;

            // Spawns only when ENABLED is set and DESTROYED is clear.
            if ((pEmitterObj.nFlags & (uint)(SParticleEmitterFlags.ENABLED | SParticleEmitterFlags.DESTROYED)) == (uint)SParticleEmitterFlags.ENABLED)
            {
                float fRate = pEmitter.sVarRate.fBase +
                        LlMath.RandomUnitFloat() * pEmitter.sVarRate.fVar;
                // The rate is drawn once per call, so every particle in this frame shares one
                // rate.
                fRate *= pVar.fSpawnRateScale;

                float fEmitTime = pEmitterObj.fEmitTime;
                
                // Nothing to spawn when rate is zero
                if (fRate == 0.0f)
                {
                    // Returning the current time keeps fEmitTime in step with the clock, so a rate
                    // that later becomes non-zero does not release a backlog.
                    return fTime;
                }
                // Spacing in seconds between consecutive emissions.
                float fStep = 1.0f / fRate;

                // Truncates toward zero, so a fraction below one particle spawns nothing now and
                // is carried over by the unchanged fEmitTime.
                uint nSpawn = (uint)((fTime - fEmitTime) * fRate);

                for (; nSpawn-- != 0; )
                {
                    float fLife = pEmitter.sVarLife.fBase +
                        LlMath.RandomUnitFloat() * pEmitter.sVarLife.fVar;

                    // Don't create particle if life is zero
                    if (fLife > 0.0f)
                    {
                        // Create new particle
                        SParticle pParticle= new SParticle();

                        // Add to list of particles
                        pParticle.pNext = pVar.pParticle;
                        pVar.pParticle = pParticle;

                        // Add to number of particles managed by the emitter
                        ++ pEmitterObj.nParticles;

                        // Setup particle
                        pParticle.pEmitterObj = pEmitterObj;
                        // Picks a random keyframe set for the particle.
                        pParticle.nSet = LlMath.Random() % pEmitter.nKeyFrameSets;
                        pParticle.nKeyFrame = 0;
                        // Backdating the particle to its emit time means particles spawned in the
                        // same frame have slightly different ages. Their positions are not
                        // advanced to match.
                        pParticle.fTime = fEmitTime;
                        pParticle.fOOLifeSpan = 1.0f / fLife;
                        // fOOLifeSpan and fEnd let Render and Update derive age as a 0 to 1
                        // fraction without a division.
                        pParticle.fEnd = fEmitTime + fLife;
                        pParticle.fSpin = 0.0f;

                        // Temp var
                        GetParticleSpawnPosition(out pParticle.vVel,
                            out pParticle.vPos, pEmitterObj);
                    }

                    // advance emit time
                    fEmitTime += fStep;
                }
                // Returns the time of the next pending emission. The caller stores this back into
                // fEmitTime.
                return fEmitTime;
            }
            // For a disabled or destroyed emitter, returns the clock value so fEmitTime follows
            // fTime.
            return fTime;
        }

        /// <summary>
        /// Sorts the live particles into batches by texture hash plus blend mode. Each batch is
        /// drawn with its first particle's texture and blend mode. Non-subtractive batches are
        /// drawn before subtractive ones, with depth writes off for the whole draw. Each visible
        /// particle becomes a quad that faces the camera or follows its velocity, according to its
        /// emitter's orientation.
        /// </summary>
        public static void Render( SParticleSystem pVar ) {

            // Get current camera vectors
            Matrix4 mCameraView = LlScene.LlRenderGetCameraMatrix();
            // Inverting the camera matrix and zeroing the translation leaves only the camera's
            // rotation. Its Z axis serves as the direction toward the camera, and the rotation
            // billboards screen-facing quads.
            LlMath.Matrix4Invert(out mCameraView, ref mCameraView);
            LlMath.Matrix4SetTranslation(ref mCameraView, 0.0f, 0.0f, 0.0f);
            Vector3 vDirToCam = new Vector3(mCameraView.AxisZ.X, mCameraView.AxisZ.Y, mCameraView.AxisZ.Z);

            // Get linked list of particles
            SParticle p_particle = pVar.pParticle;

            // Sort particles by blend mode / texture
            List<int> hashList = new List<int>();
            // Both arrays are indexed by batch number and are sized for 64 distinct texture and
            // blend combinations.
            bool[] bIsSubtractive = new bool[64];
            List<SParticle>[] particleSubLists = new List<SParticle>[64];

            while (p_particle!= null)
            {
                // Two emitters with the same texture path and blend mode give the same key, so
                // their particles share one batch.
                int nHash = p_particle.pEmitterObj.pEmitter.nTextureHash + (int)p_particle.pEmitterObj.pEmitter.nBlendMode;
                int nBatch = -1;

                if (hashList.Contains(nHash))
                {
                    // Keys are only ever added once, so LastIndexOf returns the one batch holding
                    // this key.
                    nBatch = hashList.LastIndexOf(nHash);
                }
                else
                {
                    nBatch = hashList.Count;
                    particleSubLists[nBatch] = new List<SParticle>();
                    bIsSubtractive[nBatch] = p_particle.pEmitterObj.pEmitter.nBlendMode == (uint)SPBlendMode.SUB;
                    hashList.Add(nHash);
                }

                particleSubLists[nBatch].Add(p_particle);
                p_particle = p_particle.pNext;
            }

            // With no particles, nothing is drawn and no render state is changed.
            if (hashList.Count == 0)
                return;

            GraphicsContext context = AppMain.GetContext();

            BasicProgram program = AppMain.GetBasicProgram();
            BasicParameters parameters = program.Parameters;


            Vector3 colour = new Vector3(1.0f, 1.0f, 1.0f);
            Matrix4 id = Matrix4.Identity;

            parameters.SetLightAmbient(ref colour);
            // Lighting is turned off and the world matrix set to identity, because the quad
            // corners are already transformed into world space on the CPU.
            parameters.Enable(BasicEnableMode.Lighting, false);
            parameters.SetWorldCount(1);
            parameters.SetWorldMatrix(0, ref id);
            parameters.TouchProgram(program);

            context.SetShaderProgram(program);
            DepthFunc testDepth = context.GetDepthFunc();
            // Depth writes are turned off so that overlapping translucent quads do not hide each
            // other. They are restored after drawing.
            testDepth.WriteMask = false;
            context.SetDepthFunc(testDepth);

            // render non-subtractive then subtractive blended elements
            for (int nPassIndex = 0; nPassIndex < hashList.Count * 2; nPassIndex++ )
            {
                // The loop runs over the batches twice. The first pass draws only non-SUB batches
                // and the second only SUB batches. Example: with 3 batches where batch 1 is SUB,
                // index 4 maps to batch 1 in the subtractive pass.
                bool bSubPass = nPassIndex >= hashList.Count;

                int nPass = nPassIndex % hashList.Count;
                if (bIsSubtractive[nPass] != bSubPass)
                    continue;
                
                // The batch's texture and blend mode come from its first particle. A blend mode
                // not covered by the switch keeps whatever blend function was last set.
                p_particle = particleSubLists[nPass][0];
                context.SetTexture(0, p_particle.pEmitterObj.pEmitter.pTexture);
                switch (p_particle.pEmitterObj.pEmitter.nBlendMode)
                {
                    case (uint)SPBlendMode.NORMAL:
                    // normal alpha blend
                    context.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);
                    break;
                    case (uint)SPBlendMode.SUB:
                    // subtract alpha blend ... blend func
                    context.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);
                    break;
                    case (uint)SPBlendMode.ADD:
                    // additive blend ... blend func
                    context.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.One, BlendFuncFactor.One);
                    break;
                    case (uint)SPBlendMode.REVERSE_SUB:
                    // reverse subtract ... blend func
                    context.SetBlendFunc(BlendFuncMode.ReverseSubtract, BlendFuncFactor.One, BlendFuncFactor.One);
                    break;
                    case (uint)SPBlendMode.SCREEN:
                    // screen ... blend func 
                    context.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.One);
                    break;
                    case (uint)SPBlendMode.REVERSE_SUB_SCREEN:
                    // reverse subtract with screen ... blend func 
                    context.SetBlendFunc(BlendFuncMode.ReverseSubtract, BlendFuncFactor.SrcAlpha, BlendFuncFactor.One);
                    break;
                }
                
                // The quad count is the batch size. Particles with zero alpha are skipped below,
                // so fewer quads may actually be added.
                pVar.m_imm.ImmBeginQuads((uint)particleSubLists[nPass].Count);
                for (int nSubPass = 0; nSubPass < particleSubLists[nPass].Count; nSubPass ++)
                {
                    p_particle = particleSubLists[nPass][nSubPass];


                SParticleEmitterObject pEmitterObj = p_particle.pEmitterObj;
                SParticleEmitter pEmitter = pEmitterObj.pEmitter;

                // Age as a fraction of the lifespan. Example: life 2 s, fEnd 12 and fTime 11 give
                // 1 - 1 * 0.5 = 0.5.
                float fAge = 1.0f - (p_particle.fEnd - p_particle.fTime) * p_particle.fOOLifeSpan;
                SParticleKeyFrame pvKeyStart, pvKeyEnd;
                pvKeyStart = p_particle.pEmitterObj.pEmitter.pKeyFrameSet[p_particle.nSet][p_particle.nKeyFrame];
                pvKeyEnd = p_particle.pEmitterObj.pEmitter.pKeyFrameSet[p_particle.nSet][p_particle.nKeyFrame + 1];

                // Position within the current key span, clamped to 0 to 1. Example: a start key at
                // 0.25 with fOOKeyDuration 2 and age 0.5 gives 0.5.
                float fR = (fAge - pvKeyStart.fTime) * pvKeyStart.fOOKeyDuration;
                fR = LlMath.ClampFloat(fR, 0.0f, 1.0f);
                Colour pixel = LlMath.LerpColour(
                    pvKeyStart.nColour, pvKeyEnd.nColour, fR);

                // Draw only if alpha visible...
                if (pixel.Alpha() > 0)
                {
                    // Set orientation for particle render
                    bool bConvex = (pEmitterObj.nFlags &
                                        (uint)SParticleEmitterFlags.CONVEX) != 0;

                    // Calculate key frame parameters
                    // Characteristic of the current system - lerp across keys based on time passed...

                    float fScaleX = LlMath.LERPFloat(pvKeyStart.fSizeX, pvKeyEnd.fSizeX, fR);
                    float fScaleY = LlMath.LERPFloat(pvKeyStart.fSizeY, pvKeyEnd.fSizeY, fR);

                    // Calculate particle position
                    Vector3 pos = p_particle.vPos;
                    // Attached particles store effect-local positions, so the effect's current
                    // matrix is applied at draw time and the particles follow the effect as it
                    // moves.
                    if ((pEmitter.nFlags & (uint)SParticleEmitterFlags.ATTACHED) != 0
                        && pEmitterObj.pEffect != null)
                    {
                        Matrix4 mEffectPos = pEmitterObj.pEffect.mPos;
                        LlMath.Matrix4TransformVector3Point(out pos, pos, mEffectPos);
                    }

                    // Polygon colour
                    Vector4 poly_pixel = new Vector4(pixel.Blue() / 255f, pixel.Green() / 255f, pixel.Red() / 255f, pixel.Alpha() / 255f);
                    
                    // Build polygon
                    ParticleVertex[] aPVertex = new ParticleVertex[4];

                    float fWidthHalf = fScaleX * 0.5f;
                    float fHeightHalf = fScaleY * 0.5f;

                    aPVertex[0] = new ParticleVertex(new Vector3(-fWidthHalf, fHeightHalf, 0.0f), 
                        poly_pixel, new Vector2(0.0f, 0.0f));
                    aPVertex[1] = new ParticleVertex(new Vector3(fWidthHalf, fHeightHalf, 0.0f), 
                        poly_pixel, new Vector2(1.0f, 0.0f));
                    aPVertex[2] = new ParticleVertex(new Vector3(-fWidthHalf, -fHeightHalf, 0.0f), 
                        poly_pixel, new Vector2(0.0f, 1.0f));
                    aPVertex[3] = new ParticleVertex(new Vector3(fWidthHalf, -fHeightHalf, 0.0f), 
                        poly_pixel, new Vector2(1.0f, 1.0f));

                    // Create orientation matrix
                    Matrix4 mOrientation = new Matrix4();
                    Vector3 zAxis, yAxis, xAxis;
                    LlMath.Matrix4SetIdentity(out mOrientation);
                    // Both orientation cases also write the particle position into the
                    // translation, moving the quad from local space into world space.
                    switch (pEmitter.eOrientation)
                    {
                    // Spins the quad about its own Z axis. Unless the emitter is CONVEX, it then
                    // applies the camera rotation so the quad faces the viewer.
                    case (uint)EParticleOrientation.EPO_SCREEN:
                        LlMath.Matrix4SetRotationZ(ref mOrientation, p_particle.fSpin);

                        if (!bConvex) {
                            LlMath.Matrix4Multiply(out mOrientation, ref mOrientation, ref mCameraView);
                        }

                        LlMath.Matrix4SetTranslation(ref mOrientation, ref pos);
                        break;

                    // Aligns the quad's height with the direction of travel. AxisY receives the
                    // normalised velocity, and the other two axes are built from cross products.
                    case (uint)EParticleOrientation.EPO_VELOCITY:

                        // particle direction is its velocity
                        zAxis = p_particle.vVel;
                        LlMath.Vector3Normalise(out zAxis, ref zAxis);

                        // For CONVEX emitters the side axis comes from a fixed world Z, so the
                        // quad does not turn toward the camera.
                        if (bConvex) {

                            // convex and parallel to particle y-z plane
                            xAxis.X = xAxis.Y = 0.0f;
                            xAxis.Z = 1.0f;

                            LlMath.Vector3CrossProduct(out yAxis, ref zAxis, ref xAxis);
                            } else {

                            // The side axis is perpendicular to both the velocity and the camera
                            // direction, and is normalised. A third cross product completes the
                            // basis, so the quad turns its face toward the viewer around the
                            // velocity axis.
                            LlMath.Vector3CrossProduct(out yAxis, ref zAxis, ref vDirToCam);
                            LlMath.Vector3Normalise(out yAxis, ref yAxis);
                            LlMath.Vector3CrossProduct(out xAxis, ref yAxis, ref zAxis);
                        }
                        mOrientation.AxisX = yAxis;
                        mOrientation.AxisY = zAxis;
                        mOrientation.AxisZ = xAxis;
                        LlMath.Matrix4SetTranslation(ref mOrientation, ref pos);
                        break;
                    }


                    // Transform for orientation & position...

                    for (uint i = 0; i < 4; ++i) {

                        // Each corner is built around the origin at the particle's current size,
                        // then moved by the orientation matrix.
                        Vector3 vVertexPos = aPVertex[i].Position.Xyz;

                        LlMath.Matrix4TransformVector3Point(out vVertexPos, vVertexPos, mOrientation);

                        aPVertex[i].Position = vVertexPos.Xyz1;
                    }

                    // Draw polygon
                    pVar.m_imm.ImmAddQuad(aPVertex);
                }
            }
                pVar.m_imm.ImmEndQuads();
            }
            // Restores depth writes and unbinds the shader after all passes, leaving this render
            // state as Render found it.
            testDepth.WriteMask = true;
            context.SetDepthFunc(testDepth);
            context.SetShaderProgram(null);
        }

        /// <summary>
        /// Advances the system by one time step, in three phases run in order. First it moves or
        /// retires particles, then it spawns particles for emitters and unlinks dead emitters, then
        /// it removes finished effects and counts down effect lifetimes. Only effects whose group
        /// bits overlap nGroup advance. The default mask matches any non-zero group.
        /// </summary>
        public static void  Update(SParticleSystem pVar, float fTimeDelta, uint nGroup = 0xffffffff) {
            if (pVar == null)
                return;

            // No framerate compensation, so update max 15fps
            if (fTimeDelta > 1.0f / 15.0f)
                fTimeDelta = 1.0f / 15.0f;

            
            // Update particles
            SParticle pParticle;
            SParticle pPrevParticle;

            // The loop has no increment step. Each branch advances the pointer itself, and
            // pPrevParticle only moves when the current particle survives.
            for (pParticle= pVar.pParticle, pPrevParticle= null; pParticle!= null; /* iteration */ ) {

                // Update individual particle
                float fParticleTime = fTimeDelta;

                // Hack out group from emitter if required...
                if ((pParticle.pEmitterObj.nFlags &
                    (uint)SParticleEmitterFlags.IGNORE_EMIT_GROUP) != 0 ||
                        (pParticle.pEmitterObj.pEffect.nGroup & nGroup) == 0) {
                    // Particles whose emitter has IGNORE_EMIT_GROUP set, or whose effect group is
                    // outside nGroup, are frozen for this step. They do not age, move or die.
                    fParticleTime = 0.0f;
                }

                // Calculate key frame parameters
                float fParticleKey = pParticle.fTime + fParticleTime;

                // Destroy if beyond end
                if (fParticleKey >= pParticle.fEnd) {

                    // Keeps the emitter's live count accurate. This count is what finally allows
                    // the emitter and its effect to be removed.
                    -- pParticle.pEmitterObj.nParticles;

                    if (pPrevParticle != null) {
                        pPrevParticle.pNext = pParticle.pNext;
                    } else {
                        pVar.pParticle = pParticle.pNext;
                    }
                    // Get next
                    if (pPrevParticle != null) {
                        // After unlinking, the next node is read through the unchanged previous
                        // node, or through the new list head.
                        pParticle = pPrevParticle.pNext;
                    } else {
                        pParticle = pVar.pParticle;

                    }

                } else {
                    if (fParticleTime > 0.0f) {

                        // fTime is only advanced when the particle actually received time. A
                        // frozen particle keeps its age and keyframe.
                        pParticle.fTime = fParticleKey;
                        float fAge = 1.0f - (pParticle.fEnd - pParticle.fTime) * pParticle.fOOLifeSpan;

                        SParticleKeyFrame pvKeyStart= 
                            pParticle.pEmitterObj.pEmitter.pKeyFrameSet[pParticle.nSet][pParticle.nKeyFrame];

                        SParticleKeyFrame pvKeyEnd =
                            pParticle.pEmitterObj.pEmitter.pKeyFrameSet[pParticle.nSet][pParticle.nKeyFrame+ 1];

                        // use keyframes
                        for (; fAge > pvKeyEnd.fTime; ) {
                            // Advances through as many keys as the age has passed in one step, so
                            // a large time step can skip several spans.
                            ++ pParticle.nKeyFrame;
                            pvKeyStart = pParticle.pEmitterObj.pEmitter.pKeyFrameSet[pParticle.nSet][pParticle.nKeyFrame];
                            pvKeyEnd = pParticle.pEmitterObj.pEmitter.pKeyFrameSet[pParticle.nSet][pParticle.nKeyFrame+ 1];
                        }

                        float fR = (fAge - pvKeyStart.fTime) * pvKeyStart.fOOKeyDuration;
                        fR = LlMath.ClampFloat(fR, 0.0f, 1.0f);

                        // Characteristic of the current system - lerp across keys based on time passed...
                        float fSpin = LlMath.LERPFloat(pvKeyStart.fSpin, pvKeyEnd.fSpin, fR);
                        float fWeight = LlMath.LERPFloat(pvKeyStart.fWeight, pvKeyEnd.fWeight, fR);
                        float fSpeed = LlMath.LERPFloat(pvKeyStart.fSpeed, pvKeyEnd.fSpeed, fR);
                        float fMotionRandomness = LlMath.LERPFloat(pvKeyStart.fMotionRandomness,
                            pvKeyEnd.fMotionRandomness, fR);
                        
                        // Calculate particle movement
                        // Linearly accumulable, so we don't need to worry about applying this changr
                        // every frame - just need to pass ellapsed time in since last frame...

                        // Apply pEmitter velocity
                        Vector3 vVelMove;
                        // The position step is computed from the velocity before gravity and
                        // randomness change it. Changes to velocity in this update therefore only
                        // affect movement from the next update on.
                        LlMath.Vector3Scale(out vVelMove, ref pParticle.vVel, fParticleTime * fSpeed);

                        // Apply gravitational acceleration
                        Vector3 vGravity = new Vector3(0.0f, -9.8f, 0.0f);
                        // Gravity adds a downward 9.8 per second to the velocity, scaled by the
                        // key's weight. A weight of 0 disables it and a negative weight pushes
                        // upward.
                        LlMath.Vector3Scale(out vGravity, ref vGravity, fParticleTime * fWeight);

                        LlMath.Vector3Add(out pParticle.vVel, ref pParticle.vVel, ref vGravity);

                        // Apply randomness to movement
                        Vector3 vTmpVel;
                        // Adds a random vector to the velocity, scaled by the motion randomness
                        // and speed keys, so the particle's path wanders.
                        LlMath.RandomSignedUnitVector3(out vTmpVel);
                        LlMath.Vector3Scale(out vTmpVel, ref vTmpVel, fMotionRandomness * fSpeed);
                        LlMath.Vector3Add(out pParticle.vVel, ref pParticle.vVel, ref vTmpVel);

                        // Apply particle movements
                        LlMath.Vector3Add(out pParticle.vPos, ref pParticle.vPos, ref vVelMove);

                        // Apply wind velocity
                        if (pVar.fWindSpeed > 0.0f && (pParticle.pEmitterObj.pEmitter.nFlags &
                            (uint)SParticleEmitterFlags.ATTACHED) == 0) {
                            
                            // Wind moves the position directly rather than the velocity. It skips
                            // attached particles, whose positions are effect-local.
                            float fVelocity = (pVar.fWindSpeed + LlMath.RandomUnitFloat() *
                                pVar.fWindRandom) * fParticleTime;

                            LlMath.Vector3Scale(out vTmpVel, ref pVar.vWindDirection, fVelocity);
                                LlMath.Vector3Add(out pParticle.vPos, ref pParticle.vPos, ref vTmpVel);
                        }

                        // Spin accumulates in radians over time, and Render uses it for
                        // screen-oriented quads.
                        pParticle.fSpin += fSpin * fParticleTime;

                        // BOUND_TO_EFFECT clamps each axis of the position to the effect's
                        // vBoundMin and vBoundMax box.
                        if ((pParticle.pEmitterObj.nFlags &
                            (uint)SParticleEmitterFlags.BOUND_TO_EFFECT) != 0) {
                                SParticleEffectObject pBoundEffect = pParticle.pEmitterObj.pEffect;
                                pParticle.vPos.X = LlMath.RestrictToIntervalFloat(pParticle.vPos.X,
                                    pBoundEffect.vBoundMin.X, pBoundEffect.vBoundMax.X);
                                pParticle.vPos.Y = LlMath.RestrictToIntervalFloat(pParticle.vPos.Y,
                                    pBoundEffect.vBoundMin.Y, pBoundEffect.vBoundMax.Y);
                                pParticle.vPos.Z = LlMath.RestrictToIntervalFloat(pParticle.vPos.Z,
                                    pBoundEffect.vBoundMin.Z, pBoundEffect.vBoundMax.Z);
                        }
                    }

                    // Get next
                    pPrevParticle = pParticle;
                    pParticle = pParticle.pNext;
                }
            }

            // Second phase: walks the emitter list, unlinking emitters that are destroyed and
            // particle-free, and spawning for the rest.
            SParticleEmitterObject pEmitterObj, pPrevEmitter;
            SParticleEmitterObject pNextEmitter;

            // Update emitters
            for (pEmitterObj= pVar.pEmitter, pPrevEmitter= null; pEmitterObj!= null; /* iteration */ ) {

                // An emitter is unlinked only when it is destroyed and all its particles have
                // gone, because each live particle still reads its emitter for keyframes and
                // textures.
                if ((pEmitterObj.nFlags & (uint)SParticleEmitterFlags.DESTROYED) != 0 &&
                        pEmitterObj.nParticles == 0) {

                    // Unlink from list as soon as it has finished rendering and has no particles
                    if (pPrevEmitter != null) {
                        pPrevEmitter.pNext = pEmitterObj.pNext;
                    } else {
                        pVar.pEmitter = pEmitterObj.pNext;
                    }

                    // pEmitter not removed from list during processing of one block - always the next!
                    pNextEmitter = pEmitterObj.pNext;

                    // free emitter managed data (particle effects): the instance lets go of its
                    // emitter; the emitter's keyframes are shared with other instances and stay
                    if ((pEmitterObj.nFlags & (uint)SParticleEmitterFlags.OWNER) != 0) {
                    
						// An unlinked emitter instance is still referenced from its effect's
						// array. That reference is what lets the effect phase below see it as
						// destroyed and particle-free.
						pEmitterObj.pEmitter = null; // this pEmitter was part of a list of pEmitters that was destroyed
                    }

                    // Get next pEmitter
                    pEmitterObj = pNextEmitter;
                    // The previous emitter is not advanced, because the removed node is no longer
                    // in the chain.
                    continue;
                }
            

                // Update particle spawn
                float fParticleTime = fTimeDelta;

                // Stop if emitter is to be ignored...
                if ((pEmitterObj.nFlags & (uint)SParticleEmitterFlags.IGNORE_EMIT_GROUP) != 0 ||
                        (pEmitterObj.pEffect.nGroup & nGroup) == 0) {
                    // Emitters of frozen effects get no time, so they neither spawn nor advance
                    // their clock.
                    fParticleTime = 0.0f;
                }

                // Spawn new particles?
                if ((pEmitterObj.nFlags & (uint)SParticleEmitterFlags.ENABLED) != 0) {
                    // A disabled emitter does not spawn. Its emit time tracks its clock instead,
                    // so re-enabling it does not release a burst for the time it was off.
                    pEmitterObj.fEmitTime = SpawnParticles(pVar, pEmitterObj, fParticleTime);
                } else {

                    // Update emitter
                    pEmitterObj.fEmitTime = pEmitterObj.fTime + fParticleTime;
                }

                // The clock advances after spawning, because SpawnParticles already used fTime
                // plus the step as the current time.
                pEmitterObj.fTime += fParticleTime;

                // Get next
                pPrevEmitter = pEmitterObj;
                pEmitterObj = pEmitterObj.pNext;
            }




            // Remove all emitterless and particleless effects from linked list
            SParticleEffectObject pEffectObj = pVar.pEffect;
            SParticleEffectObject pPrevEffectObj = null;
            SParticleEffectObject pNextEffectObj;

            uint nParticleEmitters;
            bool bTmpsDestroyed;
            int i;
            // Third phase: removes each effect whose emitters are all destroyed and particle-free.
            // An effect with zero emitters qualifies at once. All other effects have their
            // lifetimes counted down here.
            while (pEffectObj != null)
            {
                //Remove destroyed emitters...
                nParticleEmitters = pEffectObj.nEmitters;
                bTmpsDestroyed = true;
                for (i = 0; i < nParticleEmitters; ++i)
                {
                    SParticleEmitterObject pTmpEmitter = pEffectObj.asParticleEmitter[i];
                    // A single emitter that is still active, or that still has live particles,
                    // keeps the whole effect alive.
                    if ((pTmpEmitter.nFlags & (uint)SParticleEmitterFlags.DESTROYED) == 0 ||
                        pTmpEmitter.nParticles != 0)
                    {
                        bTmpsDestroyed = false;
                        break;
                    }
                }


                pNextEffectObj = pEffectObj.pNext;
                // The next pointer was read before any relinking, so the walk continues correctly
                // after a removal.
                if (bTmpsDestroyed)
                {
                    // Remove from linked list of effects
                    if (pPrevEffectObj != null)
                    {
                        pPrevEffectObj.pNext = pEffectObj.pNext;
                    }
                    else
                    {
                        pVar.pEffect = pEffectObj.pNext;
                    }

                }
                else
                {
                    // Do lifetime... 
                    bool bGrouped = ((pEffectObj.nEmitters > 0) &&
                                ((pEffectObj.asParticleEmitter[0].nFlags & (uint)SParticleEmitterFlags.IGNORE_EMIT_GROUP) != 0)) ||
                                    ((pEffectObj.nGroup & nGroup) == 0);

                    // Effects that are frozen for this step, whether through the first emitter's
                    // IGNORE_EMIT_GROUP or a group mismatch, do not lose lifetime. A lifetime of
                    // zero or below never counts down.
                    if (pEffectObj.fEffectLifeTime > 0.0f && !bGrouped)
                    {
                        // Counts down by the clamped step. Once the lifetime runs out, the
                        // emitters are only marked destroyed, so their particles live out their
                        // lifespans and the effect leaves the list in a later update.
                        pEffectObj.fEffectLifeTime -= fTimeDelta;
                        if (pEffectObj.fEffectLifeTime <= 0.0f)
                        {
                            // Destroy next cycle, so that effect has time to be deleted from linked list of effects
                            DestroyEffect(pEffectObj);
                        }
                    }

                    pPrevEffectObj = pEffectObj;
                }
                pEffectObj = pNextEffectObj;
            }
        }
    };
    }
