/*
 * Places one shape-backed object on a cell of a CGridWorld and keeps its world and surface
 * matrices current. The constructor picks a shape, adds it to the world's render scene and
 * computes both matrices. Update advances a timer, applies any pending manual offset or rotation,
 * animates floating and swaying types, and recomputes the matrices. m_pNext lets objects form a
 * singly linked chain. Delete must be called to take the shape back out of the render scene.
 */
using Sce.PlayStation.Core;

namespace TelviLin
{
    public class SSurfaceObjectInfo
    {
        public Galbenor.SShape pShape;
        public uint nShapeHash;
        /// <summary>
        /// Cast to ESurfaceObjectType in Update to pick the animation.
        /// </summary>
        public uint nType;
        /// <summary>
        /// Footprint in grid cells; half of each size gives the centre the object rotates about.
        /// </summary>
        public int nSizeX;
        public int nSizeZ;
        public Vector3 vModelOffset;
    }

    public class CSurfaceObject
    {
        public SSurfaceObjectInfo m_pInfo;
        protected CGridWorld m_pWorld;
        public int m_nPosX;
        public int m_nPosZ;
        protected Vector3 m_vOffset;
        protected Vector3 m_vRotation;

        /// <summary>
        /// Manual values wait here. The next Update copies them into m_vOffset and m_vRotation,
        /// then clears the matching flag, so each one applies once.
        /// </summary>
        protected Vector3 m_vManualOffset;
        protected Vector3 m_vManualRotation;

        protected bool m_bManualOffsetSet;
        protected bool m_bManualRotationSet;

        protected float m_fTimer;

        // position of this object within the world
        protected Matrix4 m_mPos;

        // trans the position offset to the surface
        protected Matrix4 m_mSurfaceTrans;

        /// <summary>
        /// Link to the next object in a chain; starts null.
        /// </summary>
        public CSurfaceObject m_pNext;

        protected Galbenor.CShapeObject m_pShape;
        protected Galbenor.SRenderSceneNode m_pShapeSceneNode;

        public CSurfaceObject(int nGridPosX, int nGridPosZ, SSurfaceObjectInfo pInfo, Galbenor.SShape pShape,
            CGridWorld pWorld)
        {
            m_pNext = null;
            m_pInfo = pInfo;
            m_pWorld = pWorld;
            m_nPosX = nGridPosX;
            m_nPosZ = nGridPosZ;

            Galbenor.LlMath.Vector3Zero(out m_vOffset);
            Galbenor.LlMath.Vector3Zero(out m_vRotation);
            Galbenor.LlMath.Vector3Zero(out m_vManualOffset);
            Galbenor.LlMath.Vector3Zero(out m_vManualRotation);
            m_bManualOffsetSet = false;
            m_bManualRotationSet = false;
            m_fTimer = 0;

            // add shape
            if (pInfo.pShape != null)
            {
                // The info's own shape takes precedence over the pShape argument. With neither, no
                // scene node is made and Delete skips removal.
                m_pShape = new Galbenor.CShapeObject(pInfo.pShape, 4u);
            }
            else if (pShape != null)
            {
                m_pShape = new Galbenor.CShapeObject(pShape, 4u);
            }
            else
            {
                m_pShape = null;
            }

            if (m_pShape != null)
            {
                m_pShape.GetShapeObject().nPriorityBase = 50u;
                // The node is kept so Delete can remove exactly this shape from the scene.
                m_pShapeSceneNode = Galbenor.LlScene.LlRenderSceneAddShape(pWorld.GetRenderScene(), 1, m_pShape.GetShapeObject());
            }

            // position
            UpdateShapePosition();
        }

        public virtual void Delete()
        {
            // Without a shape there is no scene node to remove.
            if (m_pShape != null)
            {
                Galbenor.LlScene.LlRenderSceneRemove(m_pShapeSceneNode);
            }
        }

        ~CSurfaceObject()
        {
        }

        public void Update(float fTimeDelta)
        {
            m_fTimer += fTimeDelta;

            if (m_bManualOffsetSet)
            {
                // Applied before the type animation, so a floating type still overwrites the Y
                // offset, and an animated type the Z rotation, on the same frame.
                m_vOffset = m_vManualOffset;
                m_bManualOffsetSet = false;
            }

            if (m_bManualRotationSet)
            {
                m_vRotation = m_vManualRotation;
                m_bManualRotationSet = false;
            }

            // Other types keep whatever offset and rotation they last had.
            switch ((ESurfaceObjectType)m_pInfo.nType)
            {
                case ESurfaceObjectType.ESOT_FLOATING:
                    // Bobs up and down by up to 0.05, one cycle every 2 seconds. At a timer of
                    // 0.5, sin(π/2) gives the peak of 0.05.
                    m_vOffset.Y = 0.05f*Galbenor.LlMath.Sin(m_fTimer*3.1415927f);
                    break;
                case ESurfaceObjectType.ESOT_ANIMATED:
                    // Sways about Z by up to about ±0.0628, one cycle every 10 seconds, because
                    // sin(t·π·0.2) repeats when t grows by 10.
                    m_vRotation.Z = 0.06283186f*Galbenor.LlMath.Sin(m_fTimer*3.1415927f*0.2f);
                    break;
            }

            UpdateShapePosition();
        }

        public void TransformPointOnSurface(out Matrix4 pmOut, ref Matrix4 pmIn)
        {
            // Combines pmIn with the surface transform from the most recent UpdateShapePosition,
            // so the result follows this frame's bob and sway only after Update has run.
            Galbenor.LlMath.Matrix4Multiply(out pmOut, ref pmIn, ref m_mSurfaceTrans);
        }

        public Matrix4 GetSurfaceTransform()
        {
            return m_mSurfaceTrans;
        }

        public float GetRotationZ()
        {
            return m_vRotation.Z;
        }

        public bool IsAnimated()
        {
            // True for exactly the two types that Update animates.
            return m_pInfo.nType == (int)ESurfaceObjectType.ESOT_FLOATING ||
                   m_pInfo.nType == (int)ESurfaceObjectType.ESOT_ANIMATED;
        }

        public void SetManualOffset(ref Vector3 pvOffset)
        {
            m_vManualOffset = pvOffset;
            m_bManualOffsetSet = true;
        }

        public void SetManualRotation(ref Vector3 pvRotation)
        {
            m_vManualRotation = pvRotation;
            m_bManualRotationSet = true;
        }

        /// <summary>
        /// Returns the applied offset m_vOffset, not the staged manual value. A value just passed
        /// to SetManualOffset therefore shows up here only after the next Update.
        /// </summary>
        public void GetManualOffset(out Vector3 pvOffset)
        {
            pvOffset = m_vOffset;
        }

        public int GetPosX()
        {
            return m_nPosX;
        }

        public int GetPosZ()
        {
            return m_nPosZ;
        }

        protected virtual void UpdateShapePosition()
        {
            // The grid cell plus the model offset; Y comes from the model offset alone.
            Vector3 vPos = new Vector3(m_nPosX + m_pInfo.vModelOffset.X, m_pInfo.vModelOffset.Y,
                m_nPosZ + m_pInfo.vModelOffset.Z);
            // A footprint of 2 by 3 cells gives a centre of (1, 0, 1.5).
            Vector3 vCenter = new Vector3(m_pInfo.nSizeX*0.5f, 0, m_pInfo.nSizeZ*0.5f);

            // Shifts the cell into world coordinates by the world's origin offset.
            vPos.X += m_pWorld.GetOriginOffsetX();
            vPos.Z += m_pWorld.GetOriginOffsetZ();

            Matrix4 m_mCenter;
            Galbenor.LlMath.Matrix4SetIdentity(out m_mCenter);
            Galbenor.LlMath.Matrix4SetTranslation(ref m_mCenter, -vCenter.X, vCenter.Y, -vCenter.Z);

            Matrix4 mTmpRot;
            Galbenor.LlMath.Matrix4SetIdentity(out mTmpRot);
            Galbenor.LlMath.Matrix4SetRotation(ref mTmpRot, m_vRotation.X, m_vRotation.Y, m_vRotation.Z);

            Vector3 vTmp;
            Galbenor.LlMath.Vector3Add(out vTmp, ref vPos, ref vCenter);
            Galbenor.LlMath.Vector3Add(out vTmp, ref vTmp, ref m_vOffset);

            Matrix4 mTmpTrans;
            Galbenor.LlMath.Matrix4SetIdentity(out mTmpTrans);
            Galbenor.LlMath.Matrix4SetTranslation(ref mTmpTrans, ref vTmp);
            // The matrix first moves the footprint centre to the origin, then rotates, then
            // translates to position plus centre plus offset, so the object turns about its own
            // centre. For cell (4, 7) with a 2 by 2 footprint, zero offsets and zero origin shift,
            // it moves by (-1, 0, -1), rotates, then moves by (5, 0, 8).
            Galbenor.LlMath.Matrix4Multiply(out m_mPos, ref m_mCenter, ref mTmpRot);
            Galbenor.LlMath.Matrix4Multiply(out m_mPos, ref m_mPos, ref mTmpTrans);

            // surface trans
            Galbenor.LlMath.Vector3Add(out vTmp, ref vPos, ref vCenter);
            // This matrix differs from m_mPos only in its first translation, which also subtracts
            // the position. A world-space point is first carried into the object's centre frame,
            // then given the same rotation and offset.
            Galbenor.LlMath.Matrix4SetTranslation(ref m_mCenter, -vTmp.X, -vTmp.Y, -vTmp.Z);

            Galbenor.LlMath.Matrix4Multiply(out m_mSurfaceTrans, ref m_mCenter, ref mTmpRot);
            Galbenor.LlMath.Matrix4Multiply(out m_mSurfaceTrans, ref m_mSurfaceTrans, ref mTmpTrans);

            if (m_pShape != null)
            {
                // The shape is repositioned on every call, including the one from the constructor.
                m_pShape.SetPosition(ref m_mPos);
            }
        }
    }
}
