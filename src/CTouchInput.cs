/*
 * Keeps each frame's touch list in one shared instance and answers queries about the first touch.
 * Queries convert it from centred, normalised coordinates to clamped screen pixels and test it
 * against rectangles, either as a fresh press or as a held touch. Initialise must run before any
 * conversion so the screen size is set, and Update must receive each frame's list before the
 * queries read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

// Moai namespace
using Galbenor;

/*

SUMMARY
          Handle the touch data in game and provide simple debug functions.

*/

namespace TelviLin
{
    public class CTouchInput
    {
        /// <summary>
        /// Single shared instance. The constructor leaves the screen size at zero, so Initialise
        /// must run before touches are converted.
        /// </summary>
        public static CTouchInput g_TouchInput = new CTouchInput();

        protected SRenderBlit2DBuffer m_p2DTriBuffer;
        protected Vector2 m_vScreenSize;
        protected Vector2 m_vMousePos;
        protected Vector2 m_vScreenPos;
        protected List<TouchData> m_touchData;

        //- Constructor & Destructor ---------------------------------------//
        public CTouchInput()
        {
            m_p2DTriBuffer = null;
        }


        //- Initialise -----------------------------------------------//
        public void Initialise()
        {
            // Caches the screen size that every conversion scales by.
            UInt32 uiScreenWidth, uuiScreenHeight;
            LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out uiScreenWidth, out uuiScreenHeight);
            m_vScreenSize.X = (float) uiScreenWidth;
            m_vScreenSize.Y = (float) uuiScreenHeight;
            m_vMousePos.X = m_vScreenSize.X * 0.5f;
            m_vMousePos.Y = m_vScreenSize.Y * 0.5f;
        }


        //- Terminate -----------------------------------------------//
        public void Terminate ()
        {
        }


        //- Update -----------------------------------------------//
        // To be updated at the beginning of LlAppUpdate()
        public void Update( List<TouchData> touchData)
        {
            // Process the new touch data, which we are using as our mouse
            // replacement.
            m_touchData = touchData;

            // touchData must not be null, because its Count is read straight away. With an empty
            // list the last converted position is kept; otherwise only the first touch sets it.
            if ( m_touchData.Count > 0 )
            {
                // Get the last touch from the list
                TouchData data;
                foreach (var touch in m_touchData)
                {
                    data = touch;
                }

                // Just grab the first touch
                data = m_touchData[0];

                // Convert the touch data to our screen space
                TouchToScreen( out m_vScreenPos, data);
            }
        }


        //- TouchToScreen ---------------------------------------------------//
        private void TouchToScreen( out Vector2 vPos, TouchData data)
        {
    	    Vector2	mp;
            // Touch coordinates are centred on zero, so adding 0.5 and scaling maps -0.5 to 0 and
            // 0.5 to the full size; e.g. X = 0.25 on a 960-wide screen gives 720. Anything outside
            // that range is clamped to the screen edges.
            mp.X = (data.X + 0.5f) * m_vScreenSize.X;
            mp.Y = (data.Y + 0.5f) * m_vScreenSize.Y;

            mp.X = LlMath.ClampFloat(mp.X, 0.0f, m_vScreenSize.X);
            mp.Y = LlMath.ClampFloat(mp.Y, 0.0f, m_vScreenSize.Y);

    	    vPos = mp;
        }


        //- IsAreaTouched ---------------------------------------------------//
        public Boolean IsAreaTouched( ref Vector2 pvTopLeft, ref Vector2 pvSize )
        {
    	    // Only the first touch counts, and only with Down status. The rectangle's edges are
    	    // excluded, so a touch exactly at pvTopLeft.X misses.
    	    Boolean bTouched = false;

    	    // First test the ongoing saved touch state
    	    if((m_touchData != null) && (m_touchData.Count > 0))
    	    {
                    TouchData data = m_touchData[0];
                    Vector2 vPos;
                    TouchToScreen(out vPos, data);

                    // we handle enter from anywhere thereafter.
                    if ((data.Status == TouchStatus.Down) && (vPos.X > pvTopLeft.X)
                        && (vPos.X < (pvTopLeft.X + pvSize.X)) &&
                        (vPos.Y > pvTopLeft.Y) && (vPos.Y < (pvTopLeft.Y + pvSize.Y)))
                    {
                        bTouched = true;
                    }
    	    }

            return (bTouched);
        }


        //- IsAreaHeld ---------------------------------------------------//
        public Boolean IsAreaHeld( ref Vector2 pvTopLeft, ref Vector2 pvSize )
        {
            // Same test as IsAreaTouched, except that Move status counts as well as Down.
            Boolean bHeld = false;

	        // First test the ongoing saved touch state
    	    if(m_touchData != null && (m_touchData.Count > 0) )
    	    {
                    TouchData data = m_touchData[0];
                    Vector2 vPos;
                    TouchToScreen(out vPos, data);

                    // we handle enter from anywhere thereafter.
                    if (((data.Status == TouchStatus.Move) || 
                        (data.Status == TouchStatus.Down)) &&
                        (vPos.X > pvTopLeft.X) && (vPos.X < (pvTopLeft.X + pvSize.X)) &&
                        (vPos.Y > pvTopLeft.Y) && (vPos.Y < (pvTopLeft.Y + pvSize.Y)))
                    {
                        bHeld = true;
                    }
	        }
            return (bHeld);
        }


        //- Touching ---------------------------------------------------//
        public Boolean  Touching ()
        {
            // True for any touch entry in the latest list, whatever its status.
            return (m_touchData != null) && (m_touchData.Count > 0);
        }


        //- GetTouchPos ----------------------------------------------------------//
        public void  GetTouchPos(out Vector2 pvPosOut )
        {
            // Last position set by Update; it is left unchanged on frames without touches.
            pvPosOut = m_vScreenPos;
        }


        //- DebugRender ----------------------------------------------------------//
        public void  DebugRender()
        {
        }
    };
}
