/*
 * Wraps a loaded BasicModel as a scene shape with a table that maps animation hashes to motion
 * indices. AddAnim appends a clip that reuses motion 0's curves over a given frame range and
 * records its index under a hash. PlayAnim looks up that hash, sets repeat mode and rate, starts
 * the motion and returns index + 1, so 0 means no animation. IsFinishing takes that 1-based value,
 * while SetAnimationSpeed takes a 0-based index.
 */
using System;
using Galbenor;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using TelviLin;
using Sce.PlayStation.Core;

namespace Galbenor {
    public class SShape
    {
        public  uint	nShapeHash;
        public  string	pShapeFilename;
    }

    public class AnimHashToMotion
    {
        public AnimHashToMotion(uint nAnimHash, uint nMotion)
        {
            m_nAnimHash = nAnimHash;
            m_nMotion = nMotion;
        }

        public uint m_nAnimHash;
        public uint m_nMotion;
    }

    /// <summary>
    /// Items are keyed by m_nAnimHash, and as with any KeyedCollection, adding a duplicate hash
    /// throws ArgumentException.
    /// </summary>
    public class AnimCollection : KeyedCollection<uint, AnimHashToMotion>
    {
        protected override uint GetKeyForItem(AnimHashToMotion item)
        {
            return item.m_nAnimHash;
        }
    }

    public class SShapeObject
    {
        public SShapeObject(string filename)
        {
            strFilename = filename;
            aAnimList = new AnimCollection();

            // If loading throws, the exception is swallowed, mModel stays null and bEnabled stays
            // false, so the scene neither updates nor draws this shape.
            try
            {
                mModel = new BasicModel(filename, 0);
                bEnabled = true;
            }
            catch
            {
            
            }
        }

        public void AddAnim(uint nAnimHash, uint nStartFrame, uint nEndFrame)
        {
            // A model with no motions gets no clip, and the hash is not recorded.
            if (mModel.Motions.Length != 0)
            {
                uint iMotionCount = (uint)mModel.Motions.Length;
                // The array is grown by one, e.g. two motions become three and the new clip gets
                // index 2.
                BasicMotion[] aMotions = new BasicMotion[iMotionCount + 1];
                for (uint i = 0; i < iMotionCount; i++)
                {
                    aMotions[i] = mModel.Motions[i];
                }
                aMotions[iMotionCount] = new BasicMotion();
                // The new clip shares motion 0's curves and frame rate and differs only in its
                // frame range.
                aMotions[iMotionCount].FCurves = aMotions[0].FCurves;
                aMotions[iMotionCount].FrameStart = nStartFrame;
                aMotions[iMotionCount].FrameEnd = nEndFrame;
                aMotions[iMotionCount].FrameRate = aMotions[0].FrameRate;
                mModel.Motions = aMotions;

                aAnimList.Add(new AnimHashToMotion(nAnimHash, iMotionCount));
            }
        }

        public string strFilename;                              //!< Filename of the mesh
        public BasicModel mModel;                              //!< Pointer to the mesh
        public Matrix4 mPosition;                  //!< Matrix
        public uint nPriorityBase;                              //!< priority base (do not use)
        public SShape pShape;
        public bool bBackLight;
        public AnimCollection aAnimList;
        public bool bEnabled;

        /// <summary>
        /// Returns true for channel 0. Otherwise it returns true once the current frame is within
        /// fTime seconds of FrameEnd, e.g. rate 24 and fTime 0.5 give 12 frames, so with FrameEnd
        /// 60 it is true from frame 48.
        /// </summary>
        public bool IsFinishing(uint nChannelID, float fTime)
        {
            if (nChannelID == 0) // INVALID CHANNEL
            {
                return true;
            }

            --nChannelID;
            float fTempTime = mModel.Motions[nChannelID].FrameRate; // fTempTime - frames per second
            fTempTime *= fTime; // whatever is left of the motion in frames
            float fEnd = mModel.Motions[nChannelID].FrameEnd; // get the end frame
            fEnd -= fTempTime;

            return (mModel.Motions[nChannelID].Frame >= fEnd);
        }

        /// <summary>
        /// An index outside the motion array is ignored, and a speed of 0.5 gives 12 frames per
        /// second.
        /// </summary>
        public void SetAnimationSpeed(uint nMotion, float fSpeed)
        {
            if (nMotion < mModel.Motions.Length)
            {
                mModel.Motions[nMotion].FrameRate = 24 * fSpeed; // 24fps 
            }
        }

        /// <summary>
        /// An unknown hash falls back to motion 0. Looped play cycles, otherwise the last frame is
        /// held, and fBlendIn is passed on as the blend time.
        /// </summary>
        public uint PlayAnim(uint nAnimHash, bool bLooped, float fSpeed = 1.0f, float fBlendIn = 0)
        {
            if (mModel.Motions.Length == 0)
            {
                return 0;
            }

            uint nMotion = 0;
            if (aAnimList.Contains(nAnimHash))
            {
                nMotion = aAnimList[nAnimHash].m_nMotion;
            }

            mModel.Motions[nMotion].FrameRepeat = bLooped ? BasicMotionRepeatMode.Cycle : BasicMotionRepeatMode.Hold;

            mModel.Motions[nMotion].FrameRate = 24 * fSpeed; // 24fps 

            mModel.SetCurrentMotion((int)nMotion, fBlendIn); // we add one on return because the GetAnimState is checking for zero and zero refers to invalid


            return nMotion + 1;
        }
    }

}
