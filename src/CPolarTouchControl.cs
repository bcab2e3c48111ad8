/*
 * Turns screen touches into grid-cell selections, push directions and a camera target for a grid
 * world. Each frame Update advances a small state machine. A new touch is cast as a ray from the
 * camera onto the ground (GetGridTouchPos with the private ray–plane test) to pick a cell. An
 * empty, reachable cell becomes a move target. A pushable object leads to working out which of
 * four directions it may go, then waiting for a drag gesture or a direction-button press. Callers
 * read the chosen cell and push direction through the getters, and Update always finishes with
 * UpdateCameraTarget, which follows the player, pans with drags or pins to the board.
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;

// Moai namespace
using Galbenor;

/*

SUMMARY
          Touch Control wraps all queries required in game relating to touch.
          This is the point to extend functionality if required.
          Most logic is carried out here, rather than in individual levels.

*/

namespace TelviLin
{
    public class CPolarTouchControl
    {
        /// <summary>
        /// ETS_NONE is idle. A touch on a free cell moves to ETS_MOVE, a touch on a pushable object
        /// to ETS_CHOOSE_PUSH_DIR, and a chosen direction to ETS_MOVE_AND_PUSH. ETS_TOUCHING is
        /// entered only in gesture mode without polar touches, and waits for release.
        /// </summary>
        protected enum ETouchState
        {
            ETS_NONE,
            ETS_CHOOSE_PUSH_DIR,
            ETS_TOUCHING,
            ETS_MOVE,
            ETS_MOVE_AND_PUSH
        }

        /// <summary>
        /// ECS_PLAYER follows player 0, ECS_FREE pans with drags and ECS_BLOCK follows the touched
        /// cell. ECS_FIXED, set while a push direction is chosen, falls to the default branch of
        /// UpdateCameraTarget, so the target stays where it was.
        /// </summary>
        protected enum ECameraTarget
        {
    	    ECS_PLAYER,
    	    ECS_FREE,
    	    ECS_BLOCK,
            ECS_FIXED
        };


        /// <summary>
        /// The ray–plane test treats a dot product below this as parallel and rejects it. EPSILON
        /// lets hits fractionally behind the ray origin still count.
        /// </summary>
        private const float PARALLEL_THRESHOLD = 0.0001f;
        private const float EPSILON = 0.00025f;

        
        /// <summary>
        /// Area sized to the whole screen; it drives cell picking, gestures and camera panning.
        /// </summary>
        protected CTouchArea m_pTouchArea;
        /// <summary>
        /// Indices 0–3 are direction buttons matching the m_nGestureDir values, and index 4 is the
        /// centre cancel button; each is 96x96 pixels.
        /// </summary>
        protected CTouchArea[] m_apDirTouchAreas = new CTouchArea[5];
        protected CSprite[]	m_apTouchSprite = new CSprite[5];

        /// <summary>
        /// World hit point of the last pick, with X and Z rounded to whole units; GetGridTouchPos()
        /// returns it.
        /// </summary>
        protected Vector3 m_vTouchPos;
        /// <summary>
        /// Grid cell under the last touch; -1, -1 is set at construction and whenever a touch is
        /// rejected.
        /// </summary>
        protected int m_nGridTouchX;
        protected int m_nGridTouchZ;
        /// <summary>
        /// Holds one of the anDirections values (1, 2, 4, 8) once a direction is chosen, and 0 when
        /// a new touch starts.
        /// </summary>
        protected UInt32 m_nPushDir;
	    protected int m_nSizeX;
	    protected int m_nSizeZ;
        /// <summary>
        /// When true, the push direction is chosen by dragging; when false, by pressing one of
        /// m_apDirTouchAreas.
        /// </summary>
        protected Boolean m_bGestureMode;
        /// <summary>
        /// Values 0–3 index the direction arrays; 4 means no direction has been chosen yet.
        /// </summary>
        protected UInt32 m_nGestureDir;
        /// <summary>
        /// When true, a gesture pushes the touched object directly and the isolation checks on push
        /// directions are skipped.
        /// </summary>
        protected Boolean m_bNoPolar;
        /// <summary>
        /// When true, UpdateCameraTarget ignores touches and pins the target to the board each
        /// frame.
        /// </summary>
        protected Boolean m_bFixedCamera;
        /// <summary>
        /// Per direction index 0–3, whether that push is offered and which icon shows for it. An
        /// icon equal to its index marks an ordinary push; anything else is an override or
        /// ETI_NONE.
        /// </summary>
        protected Boolean[] m_abPushDirections = new Boolean[4];
        protected ETouchIcons[] m_aePushDirectionIcons = new ETouchIcons[4];
        /// <summary>
        /// Object on the picked cell. It is flagged with SetTouched while selected and unflagged
        /// when cleared.
        /// </summary>
        protected CGridObject m_pTouchedObject;

        protected ETouchState m_eState;
        protected Vector2 m_vScreenPos;
        protected Vector2 m_vButtonSize;

        protected ECameraTarget m_eCameraState;
        /// <summary>
        /// World point returned by GetCameraTarget. It is kept between frames, so free panning and
        /// the fixed state build on its last value.
        /// </summary>
        protected Vector3 m_vCameraTarget;

        protected CGridWorld m_pWorld;
        protected STouchControlResources m_pResources;



        //- SetState -------------------------------------------------------//
        private void SetState(ETouchState eState)
        {
    	    // Returning to idle unflags and drops the touched object, so every path that resets
    	    // the state also clears the highlight.
    	    if(eState == ETouchState.ETS_NONE)
    	    {
    		    if(m_pTouchedObject != null)
    		    {
    			    m_pTouchedObject.SetTouched(false);
    			    m_pTouchedObject = null;
    		    }
    	    }
    	    ETouchState old = m_eState;
    	    m_eState = eState;
        }

	    /// <summary>
	    /// The world must already know its size and corners, since both are read here. Gesture mode
	    /// and polar touches start on, and the camera follows the player.
	    /// </summary>
	    public CPolarTouchControl(CGridWorld pWorld, STouchControlResources pResources)
        {
    	    m_nGridTouchX = -1;
    	    m_nGridTouchZ = -1;
    	    m_pTouchedObject = null;


    	    m_pWorld = pWorld;
    	    m_pResources = pResources;

    	    UInt32 unWidth, unHeight;
    	    LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out unWidth, out unHeight);
            Vector2 v2TouchArea = new Vector2(unWidth, unHeight);

            m_pTouchArea = new CTouchArea(ref v2TouchArea);
            LlMath.Vector3Zero(out m_vTouchPos);
    	    LlMath.Vector3Zero(out m_vCameraTarget);

    	    m_nSizeX = m_pWorld.GetSizeX();
    	    m_nSizeZ = m_pWorld.GetSizeZ();

    	    // Each direction button is 96x96 pixels; the same size vector is handed to all five
    	    // areas.
    	    m_vButtonSize.X = m_vButtonSize.Y = 96.0f;

            // create the touch areas for directions
            for (UInt32 i = 0; i < 5; i++)
            {
                m_apDirTouchAreas[i] = new CTouchArea(ref m_vButtonSize);
            }

    	    SetState(ETouchState.ETS_NONE);
    	    m_eCameraState = ECameraTarget.ECS_PLAYER;

    	    m_vScreenPos.X = 0.0f;
    	    m_vScreenPos.Y = 0.0f;
    	    m_bGestureMode = true;

    	    m_bNoPolar = false; // default to using polar grid aligned touches
            m_bFixedCamera = false;

            // The camera starts at the midpoint of ltl and ltr, shifted half a unit down in X and
            // dropped to Y = 0; e.g. corners at X 0 and 10 give X 4.5.
            Vector3 lbl = new Vector3(), ltl = new Vector3(), lbr = new Vector3(), ltr = new Vector3();
            m_pWorld.GetWorldCorners(out lbl, out ltl, out lbr, out ltr, 0.0f);
            Vector3 vMidCorners;
            LlMath.Vector3Add(out vMidCorners, ref ltl, ref ltr);
            LlMath.Vector3Scale(out vMidCorners, ref vMidCorners, 0.5f);
            vMidCorners.X -= 0.5f;
            vMidCorners.Y = 0.0f;
            m_vCameraTarget = vMidCorners;
        }


        ~CPolarTouchControl()
        {
        }


        //- Update ---------------------------------------------------------//
        // update that recieves touch data by drawing user polar based touch
        //  grid array for direction and detecting the new touch direction 
        public void Update()
        {
            // early exit if touch controls option is not set
            if (CGameOptions.g_GameOptions.GetTouchControls() == 0)
            {
                // With touch controls switched off nothing updates, not even the camera target.
                return;
            }

            // this probably only needs doing when the touch state has changed and when the polar grid data is changed
            UInt32[] anDirections = { 1, 2, 4, 8 };
            // anDirections holds the value for each index 0–3, and anInverseDirections holds the
            // value of the opposite index (0 and 1 swap, as do 2 and 3); so index 0 gives 2 and
            // index 2 gives 8.
            UInt32[] anInverseDirections = { 2, 1, 8, 4 };


	        // The full-screen area is updated before any of its queries below.
	        m_pTouchArea.Update();

	        // All other states, including MOVE and MOVE_AND_PUSH, go to the default branch, so a
	        // fresh touch can start a new selection at any time.
	        switch ( m_eState )
	        {
	            case  ETouchState.ETS_CHOOSE_PUSH_DIR:
                {
                    if (m_bGestureMode == true)
                    {
			            if ( m_pTouchArea.Held() == true )
			            {
				            Vector2 v2Move;
				            m_pTouchArea.GetMoveAmount( out v2Move );
				            // Recomputed from the drag amount on every held frame, so the value
				            // from the last frame before release is the one acted on.
				            m_nGestureDir = 4;

				            // A drag has to pass 8 pixels before it counts as a direction.
				            float fMoveLength = LlMath.Vector2Length(ref v2Move);
				            float fXZoneSize = LlMath.Fabs( v2Move.X );
				            float fZZoneSize = LlMath.Fabs( v2Move.Y );

				            if ( fMoveLength > 8.0f )
				            {
					            // An axis wins only if it is more than twice the other. E.g. (20,
					            // 5) gives 20 > 10, so index 1. (10, 8) is too diagonal and stays
					            // 4, even though its length of 12.8 passes 8.
					            if ( fXZoneSize > fZZoneSize*2.0f )
					            {
						            if ( v2Move.X > 0.0f )
						            {
							            m_nGestureDir = 1;
						            }
						            else
						            {
							            m_nGestureDir = 0;
						            }
					            }
					            else if ( fZZoneSize > fXZoneSize*2.0f )
					            {
						            if ( v2Move.Y > 0.0f )
						            {
							            m_nGestureDir = 3;
						            }
						            else
						            {
							            m_nGestureDir = 2;
						            }
					            }
				            }
				            // A drag toward a disallowed direction counts as no choice, so
				            // releasing it cancels.
				            if ( m_nGestureDir != 4 && m_abPushDirections[m_nGestureDir] != true )
				            {
					            // snap direction to pushable choice
					            m_nGestureDir = 4;
				            }
			            }
			            else
			            {
				            // held == false
				            if ( m_nGestureDir == 4 )
				            {
					            // no dir chosen
					            SetState( ETouchState.ETS_NONE );
				            }
				            else
				            {
					            // Without polar touches the touched object is pushed at once. The
					            // block after this runs either way, stepping the touch cell and
					            // entering MOVE_AND_PUSH.
					            if(m_bNoPolar == true && m_pTouchedObject != null)
					            {
						            m_pTouchedObject.Push((EGridDir)anDirections[m_nGestureDir], EGridObjectUser.EGOU_PLAYER_1);
					            }
					            {
						            // Index 0 (negative screen X) increments X, 1 decrements it, 2
						            // (negative screen Y) decrements Z and 3 increments Z; e.g.
						            // cell (3, 5) with index 0 becomes (4, 5).
						            switch ( m_nGestureDir )
						            {
						            case 0:
							            m_nGridTouchX++;
							            break;
						            case 1:
							            m_nGridTouchX--;
							            break;
						            case 2:
							            m_nGridTouchZ--;
							            break;
						            case 3:
							            m_nGridTouchZ++;
							            break;
						            }
						            // m_nPushDir takes the value for the chosen index (e.g. index
						            // 1 gives 2); GetPushDir reports it while the state is
						            // MOVE_AND_PUSH.
						            m_nPushDir = anDirections[m_nGestureDir];
						            SetState( ETouchState.ETS_MOVE_AND_PUSH );
						            if(m_bNoPolar == false)
						            {
							            m_eCameraState = ECameraTarget.ECS_PLAYER;
						            }
					            }
				            }
				            // Release ends the gesture whichever way it went, so the object's
				            // highlight is removed here as well.
				            if(m_pTouchedObject != null)
				            {
					            m_pTouchedObject.SetTouched(false);
					            m_pTouchedObject = null;
				            }
			            }
		            }
		            else
		            {
                        // Set once the centre or a direction button is pressed, which stops the
                        // full-screen release check below from resetting the state in later
                        // iterations.
                        Boolean bRegionReleased = false;
				        // polar touch direction mode
                        for (UInt32 i = 0; i < 5; ++i )
				        {
                            // The centre button is always polled; direction buttons are polled
                            // only when that push is allowed.
                            if (i == 4 || m_abPushDirections[i] == true)
					        {
						        // it's not the centre or the direction is a valid choice so update the control
						        m_apDirTouchAreas[i].Update();

						        // touch input handling
						        if (m_apDirTouchAreas[i].Pressed() == true)
						        {
							        // inside touch region
							        if ( i == 4 )
							        {
								        // no dir chosen
								        SetState( ETouchState.ETS_NONE );
								        bRegionReleased = true;
							        }
							        else
							        {
								        // Steps the cell exactly as the gesture path does, keyed
								        // by button index.
								        switch ( i )
								        {
								        case 0:
									        m_nGridTouchX++;
									        break;
								        case 1:
									        m_nGridTouchX--;
									        break;
								        case 2:
									        m_nGridTouchZ--;
									        break;
								        case 3:
									        m_nGridTouchZ++;
									        break;
								        }
								        m_nPushDir = anDirections[i];
								        SetState( ETouchState.ETS_MOVE_AND_PUSH );
								        m_eCameraState = ECameraTarget.ECS_PLAYER;
								        bRegionReleased = true;
							        }
						        }
					        }

					        // This check runs inside the loop, so until a button press is seen,
					        // any press on the full-screen area resets the state to NONE. A
					        // direction button found at a later index still overrides that reset.
					        if ( bRegionReleased == false )
					        {
						        // released inside viable touch region
						        if ( m_pTouchArea.Pressed() == true )
						        {
							        // no dir chosen, return FSM to start
							        SetState( ETouchState.ETS_NONE );
						        }
					        }
				        }
			        }
                    break;
                }
		        case ETouchState.ETS_TOUCHING:
			        //touched some grid object that's pushable, we wait for release or move
			        //so that long touches don't result in pushes.
			        if ( m_pTouchArea.Held() == false )
			        {
				        //we released (i.e. we didn't hold down for very long - process a went)
				        if(m_nGridTouchX >= 0 && m_nGridTouchX < m_nSizeX && m_nGridTouchZ >= 0 && m_nGridTouchZ < m_nSizeZ)
				        {
					        if(m_pTouchedObject != null)
					        {
						        if(m_pTouchedObject.IsPushable() == true)
						        {
							        Vector2 v2Move;
							        m_pTouchArea.GetMoveAmount( out v2Move );
							        float fSpeed = LlMath.Vector2Length( ref v2Move );

							        // Only a near-stationary tap under 8 pixels acts, and only
							        // snow blocks react, pushed with EGD_NONE; other types do
							        // nothing on release.
							        if ( fSpeed < 8.0f  )
							        {
								        EGridObjectType eType = m_pTouchedObject.GetType();
								        switch(eType)
								        {
								        default:
									        break;
								        case EGridObjectType.EGOT_SNOW_BLOCK:
									        {
                                                m_pTouchedObject.Push(EGridDir.EGD_NONE, EGridObjectUser.EGOU_PLAYER_1);
									        }
								        break;
								        }
							        }
						        }
					        }
				        }
				        // Releasing always ends TOUCHING, whether or not anything was pushed.
				        SetState(ETouchState.ETS_NONE);
				        if(m_pTouchedObject != null)
				        {
					        m_pTouchedObject.SetTouched( false );
					        m_pTouchedObject = null;
				        }
			        }
			        else
			        {
				        if ( m_nGridTouchX >= 0 && m_nGridTouchX < m_nSizeX && m_nGridTouchZ >= 0 && m_nGridTouchZ < m_nSizeZ )
				        {
					        if(m_pTouchedObject != null)
					        {
						        if(m_pTouchedObject.IsPushable() == true)
						        {
							        //determine if a 'drag' has occurred by checking how close the end touch point is from the start.
							        Vector2 vMove;
							        m_pTouchArea.GetMoveAmount( out vMove );
							        float fSpeed = LlMath.Vector2Length( ref vMove );

                                    // While held, the highlight follows the drag length: it turns
                                    // off once the finger has moved 8 pixels and back on if it
                                    // returns.
                                    m_pTouchedObject.SetTouched(fSpeed < 8.0f);
						        }
					        }
				        }
			        }
			        break;
	            default:
		        {
			        // Polar mode starts a selection on Pressed, gesture mode on TouchStart.
			        if((m_bGestureMode == false && m_pTouchArea.Pressed() == true) || (m_bGestureMode == true && m_pTouchArea.TouchStart() == true ))
			        {
				        // The grid fields are passed as the out arguments, so they are written
				        // even when the ray misses, which leaves them at 0, 0.
				        if(GetGridTouchPos( out m_nGridTouchX, out m_nGridTouchZ ))
				        {
                            m_nPushDir = 0;
					        m_pTouchedObject = m_pWorld.GetObjectOnGrid(m_nGridTouchX, m_nGridTouchZ, 0);
					        // Accepts a pushable object, or an empty cell with no collision that
					        // is not isolated from the player. E.g. an empty cell with collision
					        // fails the second test and resets the touch to -1, -1.
					        if( (m_pTouchedObject == null || m_pTouchedObject.IsPushable() == true) && 
                                (m_pTouchedObject != null || m_pWorld.GetGridCollision(m_nGridTouchX, m_nGridTouchZ, 0) == false) && 
					            (m_pTouchedObject != null || m_pWorld.IsPositionIsolatedFromPlayer(m_nGridTouchX, m_nGridTouchZ, 0) == false ))
					        {
						        SetState( ETouchState.ETS_MOVE );
					        }
					        else
					        {
						        m_nGridTouchX = -1;
						        m_nGridTouchZ = -1;
						        m_pTouchedObject = null;
					        } 

					        if( m_pTouchedObject != null )
					        {
						        if( m_pTouchedObject.IsPushable() == true)
						        {
							        // Snow blocks get no direction choice. Ice, pickup and
							        // dynamite blocks keep blocked directions but show an override
							        // icon. Shaped and present blocks ask the object itself
							        // through CanMove.
							        Boolean bPushable = true;
							        Boolean bRequiresPolar = false;
							        Boolean bNeedAllDirs = false;
							        // Override icon for blocked directions of bRequiresPolar
							        // types; only dynamite changes it.
							        ETouchIcons eOverride = ETouchIcons.ETI_ICE_BREAK;

							        m_pTouchedObject.SetTouched(true);

							        switch(m_pTouchedObject.GetType())
							        {
							        default:
								        break;
							        case EGridObjectType.EGOT_SNOW_BLOCK:
								        bPushable = false;
								        break;
							        case EGridObjectType.EGOT_ICE_BLOCK:
							        case EGridObjectType.EGOT_PICKUP_BLOCK:
								        bRequiresPolar = true;
								        break;
							        case EGridObjectType.EGOT_DYNAMITE_BLOCK:
								        bRequiresPolar = true;
								        eOverride = ETouchIcons.ETI_DYNAMITE;
								        break;
							        case EGridObjectType.EGOT_SHAPED_BLOCK:
							        case EGridObjectType.EGOT_PRESENT_BLOCK:
								        bNeedAllDirs = true;
								        break;
							        }


							        if(bPushable == true)
							        {
                                        Boolean bAnyValidDir = false;
                                        Boolean bAnyPlainDir = false;

                                        for (UInt32 i = 0; i < 4; ++i )
								        {
									        m_abPushDirections[i] = true;
									        m_aePushDirectionIcons[i] = (ETouchIcons)i;

									        // A direction is removed when the cell on the opposite
									        // side, given by the inverse value, is isolated from
									        // the player; e.g. index 0 checks the cell in
									        // direction 2. Without polar touches this check is
									        // skipped.
									        if (m_pWorld.IsPositionIsolatedFromPlayer(m_nGridTouchX, m_nGridTouchZ, anInverseDirections[i]) && m_bNoPolar == false)
									        {
										        m_abPushDirections[i] = false;
										        m_aePushDirectionIcons[i] = ETouchIcons.ETI_NONE;
									        }

                                            if (bNeedAllDirs)
									        {
										        if (m_pTouchedObject.CanMove(anDirections[i]) == false)
										        {
											        m_abPushDirections[i] = false;
											        m_aePushDirectionIcons[i] = ETouchIcons.ETI_NONE;
										        }
									        }
									        else
									        {
                                                // A direction blocked by collision or deep snow is
                                                // removed unless the blocker is the player.
                                                // bRequiresPolar types keep it available but swap in
                                                // the override icon.
                                                if (m_pWorld.GetGridCollision(m_nGridTouchX, m_nGridTouchZ, anDirections[i]) == true ||
										            m_pWorld.GetGridTileType(m_nGridTouchX, m_nGridTouchZ, anDirections[i]) == ETileType.ETT_DEEP_SNOW)
										        {
											        CGridObject pCollisionObject = m_pWorld.GetObjectOnGrid( m_nGridTouchX, m_nGridTouchZ, anDirections[i]);
											        if(pCollisionObject == null || pCollisionObject.GetType() != EGridObjectType.EGOT_PLAYER)
											        {

												        if(bRequiresPolar == true)
												        {
													        m_aePushDirectionIcons[i] = eOverride;
												        }
												        else
												        {
													        m_abPushDirections[i] = false;
													        m_aePushDirectionIcons[i] = ETouchIcons.ETI_NONE;
												        }
											        }
										        }
									        }

									        // bAnyPlainDir needs an allowed direction whose icon
									        // still equals its own index, that is, one that is not
									        // overridden.
									        if(m_abPushDirections[i] == true)
									        {
										        bAnyValidDir = true;
										        if((UInt32)m_aePushDirectionIcons[i] == i)
										        {
											        bAnyPlainDir = true;
										        }
									        }
								        }
								        // The control waits for a choice only when some ordinary
								        // direction exists. If every allowed direction is an
								        // override, the state stays MOVE; if none is allowed, the
								        // touch is cancelled.
								        if(bAnyValidDir == true)
								        {
									        if(bAnyPlainDir == true)
									        {
										        SetState( ETouchState.ETS_CHOOSE_PUSH_DIR );
										        // ECS_FIXED leaves the camera target where it is
										        // while the direction is being chosen.
										        m_eCameraState = ECameraTarget.ECS_FIXED;
										        m_nGestureDir = 4;
									        }
								        }
								        else
								        {
									        SetState( ETouchState.ETS_NONE );
								        }
							        }
						        }
					        }

					        // A plain move recentres the camera on the player in polar mode. That
					        // covers an empty cell, or a pushable object with no ordinary
					        // direction.
					        if( m_eState == ETouchState.ETS_MOVE)
					        {
						        if(m_bNoPolar == false)
						        {
							        m_eCameraState = ECameraTarget.ECS_PLAYER;
						        }
					        }

					        // Without polar touches, a gesture-mode selection that is not choosing
					        // a direction waits in TOUCHING for release instead. A snow block, for
					        // example, lands here and is pushed on a short tap.
					        if(m_bGestureMode == true && m_bNoPolar == true && m_eState != ETouchState.ETS_CHOOSE_PUSH_DIR)
					        {
						        SetState( ETouchState.ETS_TOUCHING );
					        }
				        }
			        }
		        }
		        break;
	        };

	        // camera target handling
	        UpdateCameraTarget();
        }


        //- GetGridTouchX --------------------------------------------------//
        public int GetGridTouchX ()
        {
            return ( m_nGridTouchX );
        }

        //- GetGridTouchZ --------------------------------------------------//
        public int  GetGridTouchZ  ()
        {
            return ( m_nGridTouchZ );
        }


        //- GetGridTouchPos ------------------------------------------------//
        public Vector3 GetGridTouchPos()
        {
            return ( m_vTouchPos );
        }

        //- TouchPosActive -------------------------------------------------//
        public Boolean  TouchPosActive ()
        {
        	// Reports a move target only in polar mode, in MOVE or MOVE_AND_PUSH, and only while
        	// the cell lies inside the grid. E.g. a step to X = m_nSizeX reads as inactive.
        	Boolean	bActive = false;
        	if(m_bNoPolar == false)
        	{
		        switch ( m_eState )
		        {
		        case ETouchState.ETS_MOVE:
		        case ETouchState.ETS_MOVE_AND_PUSH:
			        bActive = m_nGridTouchX >= 0 && m_nGridTouchX < m_nSizeX && m_nGridTouchZ >= 0 && m_nGridTouchZ < m_nSizeZ;
			        break;
		        }
	        }
	        return ( bActive );
        }


        //- ResetTouchPos --------------------------------------------------//
        public void  ResetTouchPos ()
        {
            // Going through SetState also unflags the touched object.
            SetState( ETouchState.ETS_NONE );
        }


        //- GetPushDir ----------------------------------------------------//
        public UInt32  GetPushDir()
        {
		    // only being pushing if we've had a second push dir from gestures
		    return ((m_eState == ETouchState.ETS_MOVE_AND_PUSH ) ? m_nPushDir : 0);
        }

	        //- Render ---------------------------------------------------------//
        public void  Render(SRenderBlit2DBuffer p2DTriBuffer)
        {
            // render the currently active control
            if (m_nGridTouchX >= 0 && m_nGridTouchZ >= 0)
            {
                Matrix4 m4GridPos;
                m_pWorld.GetWorldGroundPos(out m4GridPos, m_nGridTouchX, m_nGridTouchZ);
                Vector3 vLocPos;
                LlMath.Matrix4GetTranslation(out vLocPos, ref m4GridPos);
                Vector3 vLiftMarker = new Vector3(vLocPos.X, vLocPos.Y + 1, vLocPos.Z);
                UInt32 unWidth, unHeight;
                LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out unWidth, out unHeight);
                Vector3 vScreenLiftMarker;
                LlScene.LlRenderProjectPoint(out vScreenLiftMarker, ref vLiftMarker, unWidth, unHeight);

                {
                    // The paw decal sits at the ground position of the touched cell, sized 0.25
                    // and oriented by the Y row of that cell's ground matrix.
                    Vector3 vBlockUpVector = m4GridPos.RowY.Xyz;
                    Vector3 vFootPrintWorldPos = vLocPos;
                    float fFootPrintSize = 0.25f;

                    CDecalRenderer.g_DecalRenderer.RenderDecal(vFootPrintWorldPos, vFootPrintWorldPos, fFootPrintSize, EDecalTypes.EDECAL_PAW, new Colour(128, 255, 255, 255),vBlockUpVector);
                }
            }
        }


        //- GetCameraTarget ------------------------------------------------//
        public Vector3  GetCameraTarget()
        {
            return m_vCameraTarget;
        }


        //- ResetCameraTarget ----------------------------------------------//
        public void  ResetCameraTarget()
        {
            // Takes effect on the next UpdateCameraTarget, which then snaps the target to player
            // 0.
            m_eCameraState = ECameraTarget.ECS_PLAYER;
        }
    

        //- UpdateCameraTarget ------------------------------------------------//
        protected void UpdateCameraTarget ()
        {
            // A fixed camera ignores touches and recomputes the midpoint of ltl and ltr each
            // frame, offset half a unit in both X and Z.
            if ( m_bFixedCamera )
            {
        	    Vector3 vlbl, vltl, vlbr, vltr;
        	    m_pWorld.GetWorldCorners(out vlbl, out vltl, out vlbr, out vltr, 0.0f);
        	    Vector3 vMidCorners;
                LlMath.Vector3Add(out vMidCorners, ref vltl, ref vltr);
                LlMath.Vector3Scale(out vMidCorners, ref vMidCorners, 0.5f);
                vMidCorners.X -= 0.5f;
                vMidCorners.Z -= 0.5f;
                vMidCorners.Y = 0.0f;
                m_vCameraTarget = vMidCorners;
            }
            else
            {
                //player target resolution
                if ((m_eState == ETouchState.ETS_NONE && m_pTouchArea.Held() == true) || m_eState == ETouchState.ETS_TOUCHING)
                {
                    // A drag of more than 8 pixels, either while idle with the touch held or in
                    // TOUCHING, switches to free panning. The camera stays FREE until something
                    // sets it back.
                    Vector2 v2Speed;
                    m_pTouchArea.GetMoveAmount(out v2Speed);
                    float fSpeed = LlMath.Vector2Length(ref v2Speed);
                    if (fSpeed > 8.0f)
                    {
                        m_eCameraState = ECameraTarget.ECS_FREE;
                    }
                }
                switch (m_eCameraState)
                {
                    default:
                    break;
                    case ECameraTarget.ECS_PLAYER:
                    {
                        // If player 0 does not exist, the previous target is kept.
                        CPlayer pPlayer = m_pWorld.GetPlayer(0);
                        if (pPlayer != null)
                        {
                            pPlayer.GetWorldPosition(out m_vCameraTarget);
                        }
                    }
                    break;
                    case ECameraTarget.ECS_BLOCK:
                    {
                        Matrix4 m4GridPos;
                        m_pWorld.GetWorldGroundPos(out m4GridPos, m_nGridTouchX, m_nGridTouchZ);
                        LlMath.Matrix4GetTranslation(out m_vCameraTarget, ref m4GridPos);
                    }
                    break;
                    case ECameraTarget.ECS_FREE:
                    {
                        if (m_pTouchArea.Held())
                        {
                            Vector2 vSpeed;
                            // Pans against the finger, scaled to the screen size. E.g. a speed of
                            // 96 on a 960-pixel-wide screen lowers X by 1.5 units; vertical motion
                            // is added to Z.
                            m_pTouchArea.GetMoveSpeed(out vSpeed);
                            UInt32 uiWidth, uiHeight;
                            LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out uiWidth, out uiHeight);
                            m_vCameraTarget.X -= vSpeed.X * 15 / uiWidth;
                            m_vCameraTarget.Z += vSpeed.Y * 15 / uiHeight;

                            Vector3 vlbl, vltl, vlbr, vltr;
                    	    m_pWorld.GetWorldCorners(out vlbl, out vltl, out vlbr, out vltr, 0.0f);
                            // Keeps the panned target within the span of the ltl and ltr corners.
                            m_vCameraTarget.X = LlMath.ClampFloat(m_vCameraTarget.X, vltl.X, vltr.X);
                            m_vCameraTarget.Z = LlMath.ClampFloat(m_vCameraTarget.Z, vltl.Z, vltr.Z);
                        }
                    }
                    break;
                };
            }
        }

        //- GetGridTouchPos ------------------------------------------------//
        protected Boolean GetGridTouchPos(out int pnGridX, out int pnGridZ)
        { 
            // The out arguments are zeroed first; because callers pass the grid fields, a miss
            // leaves the cell at 0, 0 and returns false.
            pnGridX = 0;
            pnGridZ = 0;

            UInt32 unWidth, unHeight;
            LlDisplayPlatformSpecific.LlDisplayGetScreenSize(out unWidth, out unHeight);
            Vector2 v2ScreenSize = new Vector2(unWidth, unHeight);

            Vector2 v2TouchPos;
            m_pTouchArea.GetTouchPos(out v2TouchPos);

            SCameraState sState;
            m_pWorld.GetCameraManager().GetCameraState(out sState);

            /* find the direction separately - likely to be an overhead thing */
            Matrix4 mCamMatrix;
            LlCameraState.GetPosition(out mCamMatrix, sState);
            Quaternion qInverse;
            LlMath.QuaternionInvert(out qInverse, ref sState.qRotation);
            Matrix4 m4Rotation = Matrix4.Identity;
            LlMath.Matrix4SetQuaternion(ref m4Rotation, ref sState.qRotation);
            float fNearPlane = LlCameraState.g_CameraStateGlobal.fNearPlane;
            float fAspect = (float)v2ScreenSize.X / (float)v2ScreenSize.Y;

            SRay ray = new SRay();
            // Builds a camera-space ray through the touched pixel. Z is the focal length in
            // pixels, H / (2 tan(fov/2)), because the near plane cancels out; e.g. a 90° FOV with
            // H = 544 gives Z = -272. X and Y are the pixel's offsets from screen centre, negated.
            ray.vNormal.Z = -(float)v2ScreenSize.Y / (fNearPlane * FMath.Tan(sState.fFOV / 2.0f) * 2.0f) * fNearPlane;
            ray.vNormal.X = -(float)(v2TouchPos.X - (float)v2ScreenSize.X / 2.0f);
            ray.vNormal.Y = -(float)(v2TouchPos.Y - (float)v2ScreenSize.Y / 2.0f);
            LlMath.Vector3Normalise(out ray.vNormal, ref ray.vNormal);
            // The origin is the camera position, and the same camera matrix takes the direction
            // into world space.
            LlMath.Matrix4GetTranslation(out ray.vOrigin, ref mCamMatrix);
            LlMath.Matrix4TransformVector3(out ray.vNormal, ray.vNormal, mCamMatrix);

            // determine the y intercept
            //////////////////////////////////////////
            // plane equation to ray intersection   //
            // ax+by+cz+d = r                       //
            //////////////////////////////////////////
            SPlane plane = new SPlane();
            // With n = (0, 1, 0) and d = -1, the plane n·p + d = 0 is the horizontal plane y = 1,
            // and it is tested first.
            plane.fDistance = -1.0f;
            LlMath.Vector3Set(out plane.vNormal, 0.0f, 1.0f, 0.0f);

            SCollision pCollision;
            if (LlCollisionRayPlaneIntersect(out pCollision, ref plane, ref ray, 1e6f))
            {
                // If the grid height under the y = 1 hit is 0, the ray is cast again against y = 0
                // and takes the grid height at that point, so flat ground is picked where the ray
                // meets it.
                if (m_pWorld.GetGridHeightAtPoint(ref pCollision.vIntersection) == 0.0f)
                {
            	    plane.fDistance = 0.0f;
            	    LlCollisionRayPlaneIntersect(out pCollision, ref plane, ref ray, 1e6f);
                    pCollision.vIntersection.Y = m_pWorld.GetGridHeightAtPoint(ref pCollision.vIntersection);
                }
                m_vTouchPos = pCollision.vIntersection;
                // bias
                if (m_vTouchPos.X > 0)
                {
                    m_vTouchPos.X = (int)(m_vTouchPos.X + 0.5f);
                }
                else
                {
                    m_vTouchPos.X = (int)(m_vTouchPos.X - 0.5f);
                }
                if (m_vTouchPos.Z > 0)
                {
                    m_vTouchPos.Z = (int)(m_vTouchPos.Z + 0.5f);
                }
                else
                {
                    m_vTouchPos.Z = (int)(m_vTouchPos.Z - 0.5f);
                }

                // Subtracting the world's origin offsets turns rounded world coordinates into grid
                // indices; e.g. X = 7 with an offset of 2 gives column 5.
                m_nGridTouchX = (int)(m_vTouchPos.X) - m_pWorld.GetOriginOffsetX();
                m_nGridTouchZ = (int)(m_vTouchPos.Z) - m_pWorld.GetOriginOffsetZ();
                return (true);
            }
            return (false);
        }

        //- LlCollisionRayPlaneIntersect -------------------------------------//
        private Boolean LlCollisionRayPlaneIntersect(out SCollision pCollision, ref SPlane pPlane, ref SRay pRay, float fMaxDist = 1e6f)
        {
            // Every out field is zeroed first, so a miss still returns a fully assigned collision.
            pCollision.fDistance = 0.0f;
            pCollision.nFaceDataId = 0;
            pCollision.nSubObject = 0;
            pCollision.vNormal = Vector3.Zero;
            pCollision.vIntersection = Vector3.Zero;

            float fDot = LlMath.Vector3DotProduct(ref pPlane.vNormal, ref pRay.vNormal);
            if (LlMath.Fabs(fDot) < PARALLEL_THRESHOLD)
            {
                return (false);
            }
            else
            {
                // Solves (O + tD)·n + d = 0 for t. E.g. origin y = 10, direction (0, -1, 0) and
                // plane y = 1 give a dot of -1 and t = 9, hitting at y = 1.
                float fDist = -(LlMath.Vector3DotProduct(ref pRay.vOrigin, ref pPlane.vNormal) + pPlane.fDistance) / fDot;

                // A hit is rejected if it lies behind the origin by more than EPSILON, or at or
                // beyond fMaxDist.
                if (fDist < -EPSILON || fDist >= fMaxDist)
                {
                    return (false);
                }
                else
                {
                    pCollision.fDistance = fDist;

                    // The intersection is origin + direction × t; since GetGridTouchPos normalises
                    // the direction, t is also the distance.
                    LlMath.Vector3Scale(out pCollision.vIntersection, ref pRay.vNormal, fDist);
                    LlMath.Vector3Add(out pCollision.vIntersection, ref pCollision.vIntersection, ref pRay.vOrigin);
                    return (true);
                }
            }
        }
    };
}
