/*
 * Static math helpers for a 3D game built on the PlayStation Mobile core types: clamping and
 * wrapping scalars, interpolating angles and colours, vector, quaternion and 4x4 matrix
 * operations, frustum building and sphere culling, bounding-box union, and random numbers. The
 * matrix code uses a row-vector layout with translation in M41..M43, and the translation setters,
 * the point transforms, FrustumBuild and Matrix4Invert all depend on that layout. FrustumBuild
 * fills the six planes that SphereInFrustum later tests against. LerpAngle is built on
 * RestrictToIntervalFloat and LERPFloat. The random helpers all draw from one shared generator,
 * and EMath re-exports the angle constants.
 */
using System;
using Sce.PlayStation.Core;

namespace Galbenor
{
	public class LlMath
	{
		public const float PI = 3.14159265F;
		/// <summary>
		/// Multiplying a non-negative result of Random.Next() by this constant scales it into the
		/// range 0 up to just under 1.
		/// </summary>
		protected const float MATH_ONE_OVER_S32_MAX = 0.0000000004656613F;
		/// <summary>
		/// This single generator is shared by every random helper below, so their results come from
		/// one sequence.
		/// </summary>
		protected static Random m_random = new Random();

 
		public LlMath () : base ()
		{
		}

		public static bool SphereInFrustum( SFrustum sFrustum, Vector4 sSphere )
		{
			for( int i = 0; i < 6; i++ )
			{
				// This is the signed distance from the sphere centre to plane i. For example, with
				// a plane normal of (0,0,1), an fDistance of -5 and a sphere at z=3 with radius 1,
				// the distance is -2, which is below -1, so the sphere is rejected.
				float fDist = sFrustum.sPlane[i].vNormal.Dot( sSphere.Xyz ) + sFrustum.sPlane[i].fDistance;

				// A sphere is culled only when it lies wholly on the negative side of some plane.
				// A sphere that touches or straddles a plane still counts as visible.
				if( fDist < -sSphere.W )
				{
					return false;
				}
			}

			return true;
		}

		public static void FrustumBuild( out SFrustum pFrustum, float fFOV, float fAspect, float fNear, float fFar, Matrix4 pMatrix )
		{
			pFrustum = new SFrustum();
			
			// Only the half-angle is used. At 90 degrees, with fNear=1 and fAspect=1.5,
			// tan(45°)=1, which gives x=1.5 and y=1.
			fFOV *= 0.5f;

			float x = fNear * FMath.Tan( fFOV ) * fAspect;
			float y = fNear * FMath.Tan( fFOV );

			Vector3 tlN = new Vector3( -x, -y, fNear );
			Vector3 blN = new Vector3( -x, y, fNear );
			Vector3 trN = new Vector3( x, -y, fNear );
			Vector3 brN = new Vector3( x, y, fNear );
			// These two axis vectors are only used for their cross product, which gives a normal
			// along the view Z axis for the near and far planes.
			Vector3 brF = new Vector3( x, 0, 0 );
			Vector3 blF = new Vector3( 0, y, 0 );
			Vector3 rotate = new Vector3();

			bool rotOnly = false;
			
			//Do transformation and get points in view space
			Matrix4TransformVector3( out tlN, tlN, pMatrix );
			// Matrix4TransformVector3 applies only the 3x3 part of the matrix, so the corners are
			// rotated about the origin. Translation is added separately after the loop below.
			Matrix4TransformVector3( out blN, blN, pMatrix );
			Matrix4TransformVector3( out trN, trN, pMatrix );
			Matrix4TransformVector3( out brN, brN, pMatrix );
			Matrix4TransformVector3( out brF, brF, pMatrix );
			Matrix4TransformVector3( out blF, blF, pMatrix );

			//Build planes from points
			Vector3CrossProduct( out pFrustum.sPlane[0].vNormal, ref blN, ref tlN );
			// The four side planes pass through the eye, so before translation their distance is
			// zero. Each cross-product order sets which way that plane's normal faces.
			pFrustum.sPlane[0].fDistance = 0.0f;
			Vector3CrossProduct( out pFrustum.sPlane[1].vNormal, ref trN, ref brN );
			pFrustum.sPlane[1].fDistance = 0.0f;
			Vector3CrossProduct( out pFrustum.sPlane[2].vNormal, ref brN, ref blN );
			pFrustum.sPlane[2].fDistance = 0.0f;
			Vector3CrossProduct( out pFrustum.sPlane[3].vNormal, ref tlN, ref trN );
			pFrustum.sPlane[3].fDistance = 0.0f;
			Vector3CrossProduct( out pFrustum.sPlane[4].vNormal, ref brF, ref blF );
			pFrustum.sPlane[4].fDistance = fNear;
			// The far plane uses the reverse operand order from the near plane, so its normal
			// points the opposite way along Z.
			Vector3CrossProduct( out pFrustum.sPlane[5].vNormal, ref blF, ref brF );
			pFrustum.sPlane[5].fDistance = fFar;


			//Handle translation.
			if( !rotOnly )
			{
				// The negated translation is dotted with each normalised normal, which shifts
				// every plane from the origin to the camera position.
				rotate.X = -pMatrix.M41;
				rotate.Y = -pMatrix.M42;
				rotate.Z = -pMatrix.M43;
			}

			//Normalise the normals + modify distances where appropriate
			for( UInt32 nFrustumPlane = 0; nFrustumPlane < 6; nFrustumPlane++ )
			{
				// Normalising has to happen before the distance adjustment, because that
				// adjustment is only a true distance for unit normals.
				Vector3Normalise( out pFrustum.sPlane[nFrustumPlane].vNormal,
				                 ref pFrustum.sPlane[nFrustumPlane].vNormal );

				if( !rotOnly )
				{
					pFrustum.sPlane[nFrustumPlane].fDistance += Vector3DotProduct( ref pFrustum.sPlane[nFrustumPlane].vNormal,
					                                                              ref rotate );
				}
			}
		}



		public static float RestrictToIntervalFloat( float fValue, float fMin, float fMax )
		{
			// The value is wrapped by one interval width, not clamped. With -PI..PI and an input
			// of 4, the result is -PI+(4-PI), about -2.283. A value more than one width outside
			// the range is moved only once.
			float tmpValue = fValue;
			if( fValue < fMin )
			{
				tmpValue = (fMax + (fValue - fMin) );
			}

			if( fValue > fMax )
			{
				tmpValue = (fMin + (fValue - fMax) );
			}

			return tmpValue;
		}


		//	Colors
		public static Colour LerpColour( Colour cFrom, Colour cTo, float fFrac )
		{
			// The colour is treated as four 8-bit channels packed into the raw value, with the top
			// byte first.
			fFrac = LlMath.ClampFloat( fFrac, 0.0f, 1.0f );
			
			uint ca = cFrom.Raw();
			uint cb = cTo.Raw();
			
			uint fR = ( ca >> 24 ) & 0xff;
			uint fG = ( ca >> 16 ) & 0xff;
			uint fB = ( ca >>  8 ) & 0xff;
			uint fA = ( ca >>  0 ) & 0xff;
			
			uint tR = ( cb >> 24 ) & 0xff;
			uint tG = ( cb >> 16 ) & 0xff;
			uint tB = ( cb >>  8 ) & 0xff;
			uint tA = ( cb >>  0 ) & 0xff;
			
			// Using 256.5 instead of 255 makes fFrac=1 give frac=256 and ifrac=0, so the result is
			// exactly cTo. At fFrac=0.5, frac=128, and blending 255 with 0 gives (128*255)>>8=127.
			uint frac = ( uint ) ( int ) ( fFrac * 256.5f );
			// The two weights always sum to 256, so the >>8 brings each channel back into 0..255
			// without overflow.
			uint ifrac = 256 - frac;
			
			uint iR = ( ifrac * fR + frac * tR ) >> 8;
			uint iG = ( ifrac * fG + frac * tG ) >> 8;
			uint iB = ( ifrac * fB + frac * tB ) >> 8;
			uint iA = ( ifrac * fA + frac * tA ) >> 8;
			
			Colour rc = new Colour();
			rc.SetRaw( ( iR << 24 ) | ( iG << 16 ) | ( iB << 8 ) | ( iA << 0 ) );
			
			return rc;
		}


		public static float ClampFloat( float fValue, float fMin, float fMax )
		{
			if( fValue < fMin )
			{
				fValue = fMin;
			}

			if( fValue > fMax )
			{
				fValue = fMax;
			}

			return fValue;
		}

		public static uint Abs( int nVal )
		{
			// Returning uint lets int.MinValue work: in the default unchecked context the negation
			// wraps back to int.MinValue, and its cast gives 2147483648, the correct magnitude.
			return ( nVal < 0 ) ? ( uint ) ( -nVal ) : ( uint ) ( nVal );
		}

		public static float Fabs( float fNumber )
		{
			return FMath.Abs( fNumber );
		}

		public static float DegreesToRadians( float fDegrees )
		{
			return fDegrees * (PI / 180.0f);
		}

		public static float RadiansToDegress( float fRadians )
		{
			return fRadians * (180.0f / PI);
		}

		// Vectors

		static public float Vector2Length( ref Vector2 pIn )
		{
			return Vector2.Length( pIn );
		}

		static public void Vector2Subtract( out Vector2 pOut, ref Vector2 pIn1, ref Vector2 pIn2 )
		{
			pOut.X = pIn1.X - pIn2.X;
			pOut.Y = pIn1.Y - pIn2.Y;
		}

		static public void Vector2Normalise( out Vector2 pOut, ref Vector2 pIn )
		{
			// A zero-length vector gives a reciprocal of infinity, and scaling zero by infinity
			// yields NaN components.
			float mag = 1.0f / Sqrt( ( pIn.X * pIn.X ) + ( pIn.Y * pIn.Y ) );
			
			Vector2Scale( out pOut, ref pIn, mag );
		}

		static public void Vector2Scale( out Vector2 pOut, ref Vector2 pIn, float fScale )
		{
			pOut.X = pIn.X * fScale;
			pOut.Y = pIn.Y * fScale;
		}

		public static void Vector3Zero( out Vector3 pOut )
		{
			pOut = Vector3.Zero;
		}

		static public float Sin( float fAngle )
		{
			return FMath.Sin( fAngle );
		}

		static public float Cos( float fAngle )
		{
			return FMath.Cos( fAngle );
		}

		static public float Vector3Length( ref Vector3 pIn )
		{
			return pIn.Length();
		}

		static public void Vector3Set( out Vector3 pOut, float fX, float fY, float fZ )
		{
			pOut.X = fX;
			pOut.Y = fY;
			pOut.Z = fZ;
		}

		static public void Vector3Add( out Vector3 pOut, ref Vector3 pIn1, ref Vector3 pIn2 )
		{
			Vector3.Add( ref pIn1, ref pIn2, out pOut );
		}

		static public void Vector3Subtract( out Vector3 pOut, ref Vector3 pIn1, ref Vector3 pIn2 )
		{
			Vector3.Subtract( ref pIn1, ref pIn2, out pOut );
		}

		static public void Vector3Scale( out Vector3 pOut, ref Vector3 pIn, float fScale )
		{
			Vector3.Multiply( ref pIn, fScale, out pOut );
		}

		static public void Vector3Lerp( out Vector3 pOut, ref Vector3 pIn1, ref Vector3 pIn2, float fFrac )
		{
			Vector3.Lerp( ref pIn1, ref pIn2, fFrac, out pOut );
		}

		static public void Vector3Normalise( out Vector3 pOut, ref Vector3 pIn )
		{
			Vector3.Normalize( ref pIn, out pOut );
		}

		static public void Vector3CrossProduct( out Vector3 pOut, ref Vector3 pIn1, ref Vector3 pIn2 )
		{
			Vector3.Cross( ref pIn1, ref pIn2, out pOut );
		}

		static public float Vector3DotProduct( ref Vector3 pIn1, ref Vector3 pIn2 )
		{
			return pIn1.X * pIn2.X + pIn1.Y * pIn2.Y + pIn1.Z * pIn2.Z;
		}

		// Quaternions
		static public Quaternion QuaternionSetRotation( out Quaternion pOut, float fX, float fY, float fZ )
		{
			// These are the half-angle sines and cosines of the X, Y and Z Euler angles, combined
			// into a single rotation quaternion. The result is written to pOut, normalised, and
			// also returned.
			float sx = Sin( fX * 0.5f );
			float cx = Cos( fX * 0.5f );
			float sy = Sin( fY * 0.5f );
			float cy = Cos( fY * 0.5f );
			float sz = Sin( fZ * 0.5f );
			float cz = Cos( fZ * 0.5f );
			
			float cycz = cy * cz;
			float sysz = sy * sz;
			
			pOut.X = sx * cycz - cx * sysz;
			pOut.Y = cx * sy * cz + sx * cy * sz;
			pOut.Z = cx * cy * sz - sx * sy * cz;
			pOut.W = cx * cycz + sx * sysz;
			
			pOut.Normalize();

			return pOut;
		}

		static public Quaternion QuaternionMultiply( out Quaternion pOut, ref Quaternion pIn1, ref Quaternion pIn2 )
		{
			Quaternion.Multiply( ref pIn1, ref pIn2, out pOut );

			return pOut;
		}

		static public float Sqrt( float fNumber )
		{
			return FMath.Sqrt( fNumber );
		}

		static public void QuaternionSetMatrix4( out Quaternion pQuat, ref Matrix4 pMat )
		{
			pQuat = Quaternion.FromMatrix4( pMat );
		}

		static public void QuaternionToEuler( out Vector3 pEuler, ref Quaternion pQuat )
		{
			float sqw = pQuat.W * pQuat.W;
			float sqx = pQuat.X * pQuat.X;
			float sqy = pQuat.Y * pQuat.Y;
			float sqz = pQuat.Z * pQuat.Z;
			
			// if normalised is one, otherwise is correction factor
			float unit = sqx + sqy + sqz + sqw;
			
			float test = pQuat.X*pQuat.Y + pQuat.Z * pQuat.W;
			
			// Near ±90° on the Z angle the other two angles are not independent, so X is set to 0
			// and all the rotation is put into Y. The 0.499 threshold avoids Asin and Atan2
			// becoming unstable there.
			if( test > 0.499 * unit )
			{
				// singularity at north pole
				pEuler.Y = 2 * FMath.Atan2( pQuat.X, pQuat.W );
				pEuler.Z = PI / 2;
				pEuler.X = 0;
			}
			else if( test < -0.499 * unit )
			{
				// singularity at south pole
				pEuler.Y = -2.0f * FMath.Atan2( pQuat.X, pQuat.W );
				pEuler.Z = -PI / 2.0f;
				pEuler.X  = 0.0f;
			}
			else
			{
				pEuler.Y = FMath.Atan2( 2 * pQuat.Y * pQuat.W - 2 * pQuat.X * pQuat.Z, sqx - sqy - sqz + sqw );
				pEuler.Z = FMath.Asin( 2 * test / unit );
				pEuler.X = FMath.Atan2( 2 * pQuat.X * pQuat.W - 2 * pQuat.Y * pQuat.Z, -sqx + sqy - sqz + sqw );
			}
		}


		static public void QuaternionInvert( out Quaternion pOut, ref Quaternion pIn )
		{
			// The conjugate is taken, which equals the inverse only for unit quaternions.
			pOut.X = -pIn.X;
			pOut.Y = -pIn.Y;
			pOut.Z = -pIn.Z;
			pOut.W = pIn.W;
		}

		// Matricies
		static public void Matrix4SetIdentity( out Matrix4 pOut )
		{
			pOut = Matrix4.Identity;
		}

		static public void Matrix3SetIdentity( out Matrix4 pOut )
		{
			// This writes the full 4x4 identity, including the translation row and fourth column.
			pOut = Matrix4.Identity;
		}

		static public void Matrix4SetTranslation( ref Matrix4 pOut, ref Vector3 pPos )
		{
			// Only the translation row is written; the rotation and scale in the rest of pOut stay
			// as they were.
			pOut.M41 = pPos.X;
			pOut.M42 = pPos.Y;
			pOut.M43 = pPos.Z;
		}

		static public void Matrix4SetTranslation( ref Matrix4 pOut, float fX, float fY, float fZ )
		{
			pOut.M41 = fX;
			pOut.M42 = fY;
			pOut.M43 = fZ;
		}

		static public Vector3 Matrix4GetTranslation( out Vector3 pVec, ref Matrix4 pMat )
		{
			pVec.X = pMat.M41;
			pVec.Y = pMat.M42;
			pVec.Z = pMat.M43;

			return pVec;
		}


		static public void Matrix4Scale( out Matrix4 pOut, ref Matrix4 pIn, float fScaleX, float fScaleY, float fScaleZ )
		{
			// Row 1 is scaled by X, row 2 by Y and row 3 by Z. The fourth column and the
			// translation row are copied unchanged, so the scale acts in local space and the
			// position is not scaled.
			pOut.M11 = pIn.M11 * fScaleX;
			pOut.M12 = pIn.M12 * fScaleX;
			pOut.M13 = pIn.M13 * fScaleX;
			pOut.M14 = pIn.M14 ;
			
			pOut.M21 = pIn.M21 * fScaleY;
			pOut.M22 = pIn.M22 * fScaleY;
			pOut.M23 = pIn.M23 * fScaleY;
			pOut.M24 = pIn.M24 ;
			
			pOut.M31 = pIn.M31 * fScaleZ;
			pOut.M32 = pIn.M32 * fScaleZ;
			pOut.M33 = pIn.M33 * fScaleZ;
			pOut.M34 = pIn.M34;
			
			pOut.M41 = pIn.M41;
			pOut.M42 = pIn.M42;
			pOut.M43 = pIn.M43;
			pOut.M44 = pIn.M44;
		}

		static public void Matrix4SetScale( out Matrix4 pOut, float fScaleX, float fScaleY, float fScaleZ )
		{
			Matrix4.Scale( fScaleX, fScaleY, fScaleZ, out pOut );
		}



		static public Matrix4 Matrix4SetRotation( ref Matrix4 pOut, float fX, float fY, float fZ )
		{
			Matrix4 mat;
			Matrix4.RotationXyz( fX, fY, fZ, out mat );
			
			// Only the three axes are copied from the new rotation, so the rest of pOut, including
			// any translation set earlier, is kept.
			pOut.AxisX = mat.AxisX;
			pOut.AxisY = mat.AxisY;
			pOut.AxisZ = mat.AxisZ;

			return pOut;
		}

		static public Matrix4 Matrix4SetRotationY( ref Matrix4 pOut, float fY )
		{
			Matrix4 mat;
			Matrix4.RotationY( fY, out mat );
			
			pOut.AxisX = mat.AxisX;
			pOut.AxisY = mat.AxisY;
			pOut.AxisZ = mat.AxisZ;

			return pOut;
		}

		static public void Matrix4TransformVector3Point( out Vector3 pOut, Vector3 pIn1, Matrix4 pIn2 )
		{
			pOut = new Vector3();

			// The input is transformed as a point, so the translation row is added.
			// Matrix4TransformVector3 below is the same but without translation, for directions.
			pOut.X = pIn1.X * pIn2.M11 + pIn1.Y * pIn2.M21 + pIn1.Z * pIn2.M31 + pIn2.M41;
			pOut.Y = pIn1.X * pIn2.M12 + pIn1.Y * pIn2.M22 + pIn1.Z * pIn2.M32 + pIn2.M42;
			pOut.Z = pIn1.X * pIn2.M13 + pIn1.Y * pIn2.M23 + pIn1.Z * pIn2.M33 + pIn2.M43;
		}

		static public void Matrix4TransformVector3( out Vector3 pOut, Vector3 pIn1, Matrix4 pIn2 )
		{
			pOut = new Vector3();
			
			pOut.X = pIn1.X * pIn2.M11 + pIn1.Y * pIn2.M21 + pIn1.Z * pIn2.M31;
			pOut.Y = pIn1.X * pIn2.M12 + pIn1.Y * pIn2.M22 + pIn1.Z * pIn2.M32;
			pOut.Z = pIn1.X * pIn2.M13 + pIn1.Y * pIn2.M23 + pIn1.Z * pIn2.M33;
		}

		static public void Matrix4Multiply( out Matrix4 pOut, ref Matrix4 pIn1, ref Matrix4 pIn2 )
		{
			// The product is built in a temporary and assigned last, so the same matrix can be
			// passed as pOut and as an input without its values being overwritten mid-calculation.
			Matrix4 tempMatrix;
			
			tempMatrix.M11 = pIn1.M11 * pIn2.M11 + pIn1.M12 * pIn2.M21 + pIn1.M13 * pIn2.M31 + pIn1.M14 * pIn2.M41;
			tempMatrix.M21 = pIn1.M21 * pIn2.M11 + pIn1.M22 * pIn2.M21 + pIn1.M23 * pIn2.M31 + pIn1.M24 * pIn2.M41;
			tempMatrix.M31 = pIn1.M31 * pIn2.M11 + pIn1.M32 * pIn2.M21 + pIn1.M33 * pIn2.M31 + pIn1.M34 * pIn2.M41;
			tempMatrix.M41 = pIn1.M41 * pIn2.M11 + pIn1.M42 * pIn2.M21 + pIn1.M43 * pIn2.M31 + pIn1.M44 * pIn2.M41;
			tempMatrix.M12 = pIn1.M11 * pIn2.M12 + pIn1.M12 * pIn2.M22 + pIn1.M13 * pIn2.M32 + pIn1.M14 * pIn2.M42;
			tempMatrix.M22 = pIn1.M21 * pIn2.M12 + pIn1.M22 * pIn2.M22 + pIn1.M23 * pIn2.M32 + pIn1.M24 * pIn2.M42;
			tempMatrix.M32 = pIn1.M31 * pIn2.M12 + pIn1.M32 * pIn2.M22 + pIn1.M33 * pIn2.M32 + pIn1.M34 * pIn2.M42;
			tempMatrix.M42 = pIn1.M41 * pIn2.M12 + pIn1.M42 * pIn2.M22 + pIn1.M43 * pIn2.M32 + pIn1.M44 * pIn2.M42;
			tempMatrix.M13 = pIn1.M11 * pIn2.M13 + pIn1.M12 * pIn2.M23 + pIn1.M13 * pIn2.M33 + pIn1.M14 * pIn2.M43;
			tempMatrix.M23 = pIn1.M21 * pIn2.M13 + pIn1.M22 * pIn2.M23 + pIn1.M23 * pIn2.M33 + pIn1.M24 * pIn2.M43;
			tempMatrix.M33 = pIn1.M31 * pIn2.M13 + pIn1.M32 * pIn2.M23 + pIn1.M33 * pIn2.M33 + pIn1.M34 * pIn2.M43;
			tempMatrix.M43 = pIn1.M41 * pIn2.M13 + pIn1.M42 * pIn2.M23 + pIn1.M43 * pIn2.M33 + pIn1.M44 * pIn2.M43;
			tempMatrix.M14 = pIn1.M11 * pIn2.M14 + pIn1.M12 * pIn2.M24 + pIn1.M13 * pIn2.M34 + pIn1.M14 * pIn2.M44;
			tempMatrix.M24 = pIn1.M21 * pIn2.M14 + pIn1.M22 * pIn2.M24 + pIn1.M23 * pIn2.M34 + pIn1.M24 * pIn2.M44;
			tempMatrix.M34 = pIn1.M31 * pIn2.M14 + pIn1.M32 * pIn2.M24 + pIn1.M33 * pIn2.M34 + pIn1.M34 * pIn2.M44;
			tempMatrix.M44 = pIn1.M41 * pIn2.M14 + pIn1.M42 * pIn2.M24 + pIn1.M43 * pIn2.M34 + pIn1.M44 * pIn2.M44; 
			
			pOut = tempMatrix;
		}

		static public void Matrix3SetRotation( ref Matrix4 pOut, ref Matrix4 pIn )
		{
			pOut.AxisX = pIn.AxisX;
			pOut.AxisY = pIn.AxisY;
			pOut.AxisZ = pIn.AxisZ;
		}

		static public void Matrix4SetPerspective( out Matrix4 pMat, float fFOV, float fAspect, float fNear, float fFar )
		{
			// c is the cotangent of the half field of view. At 90 degrees c=1, and with fAspect=2,
			// M11 becomes -0.5.
			float c = Cos( fFOV / 2.0f ) / Sin( fFOV / 2.0f );
			float x = c / fAspect;
			float fDepth = 1.0f / ( fFar - fNear );
			
			pMat = Matrix4.Zero;
			
			pMat.M11 = -x;
			pMat.M22 = c;

			//Calculation taken from here http://www.opengl.org/sdk/docs/man/xhtml/gluPerspective.xml
			pMat.M33 = -((fFar+fNear)/(fFar-fNear));
			pMat.M34 = -1.0f;
			pMat.M43 = -(2.0f*fNear*fFar)/(fFar-fNear);
		}

		static public void Matrix4SetQuaternion( ref Matrix4 pMat, ref Quaternion pQuat )
		{
			Matrix4 tempMatrix;
			
			pQuat.ToMatrix4( out tempMatrix );
			
			pMat.AxisX = tempMatrix.AxisX;
			pMat.AxisY = tempMatrix.AxisY;
			pMat.AxisZ = tempMatrix.AxisZ;
		}

		static public void Matrix4SetQuaternion( out Matrix4 pMat, ref Quaternion pQuat, ref Vector3 pTrans )
		{
			// Starting from identity means the fourth column and M44 are defined before only the
			// rotation axes and translation are written over it.
			Matrix4 tempMatrix = Matrix4.Identity;
			
			Matrix4SetQuaternion( ref tempMatrix, ref pQuat );
			Matrix4SetTranslation( ref tempMatrix, ref pTrans );

			pMat = tempMatrix;
		}



		static public void Matrix4SetRotationX( ref Matrix4 pOut, float fRotation )
		{
			float fSin = Sin( fRotation );
			float fCos = Cos( fRotation );
			
			// Only the upper 3x3 is written, so translation and the fourth column in pOut are
			// kept. In the row-vector layout sin goes in M23, giving the same rotation direction
			// as Matrix4SetRotationZ's M12.
			pOut.M11 = 1.0f;
			pOut.M12 = 0.0f;
			pOut.M13 = 0.0f;
			
			pOut.M21 = 0.0f;
			pOut.M22 = fCos;
			pOut.M23 = fSin;
			
			pOut.M31 = 0.0f;
			pOut.M32 = -fSin;
			pOut.M33 = fCos;
		}

		static public void Matrix4SetRotationZ( ref Matrix4 pOut, float fRotation )
		{
			float fSin = Sin( fRotation );
			float fCos = Cos( fRotation );
			
			pOut.M11 = fCos;
			pOut.M12 = fSin;
			pOut.M13 = 0.0f;
			
			pOut.M21 = -fSin;
			pOut.M22 = fCos;
			pOut.M23 = 0.0f;
			
			pOut.M31 = 0.0f;
			pOut.M32 = 0.0f;
			pOut.M33 = 1.0f;
		}


		static public SAABB CombineAABBs( out SAABB pAABBOut, ref SAABB pAABBIn1, ref SAABB pAABBIn2 )
		{
			Vector3 vMin = pAABBIn1.vMin;
			Vector3 vMax = pAABBIn1.vMax;
			
			// The union is built component by component: the smaller of each min and the larger of
			// each max. For example, (0,0,0)-(1,1,1) and (-1,2,0)-(0.5,3,1) give (-1,0,0)-(1,3,1).
			if( pAABBIn2.vMin.X < vMin.X )
				vMin.X = pAABBIn2.vMin.X;
			
			if( pAABBIn2.vMin.Y < vMin.Y )
				vMin.Y = pAABBIn2.vMin.Y;
			
			if( pAABBIn2.vMin.Z < vMin.Z )
				vMin.Z = pAABBIn2.vMin.Z;
			
			if( pAABBIn2.vMax.X > vMax.X )
				vMax.X = pAABBIn2.vMax.X;
			
			if( pAABBIn2.vMax.Y > vMax.Y )
				vMax.Y = pAABBIn2.vMax.Y;
			
			if( pAABBIn2.vMax.Z > vMax.Z )
				vMax.Z = pAABBIn2.vMax.Z;
			
			pAABBOut.vMin = vMin;
			pAABBOut.vMax = vMax;
			
			return pAABBOut;
		}

		static public uint Random()
		{
			// Next() is non-negative and below int.MaxValue, so the shift gives an even value
			// below 2^32 with the low bit always clear.
			return ( ( uint ) m_random.Next() ) << 1;
		}


		// generates a random signed unit vector
		static public void RandomSignedUnitVector3( out Vector3 vRandom )
		{
			vRandom = new Vector3( LlMath.RandomSignedUnitFloat(), LlMath.RandomSignedUnitFloat(), LlMath.RandomSignedUnitFloat() );
		}


		static public float RandomUnitFloat()
		{
			int nRandomS32 = m_random.Next();
			float fRandomFloat = nRandomS32 * MATH_ONE_OVER_S32_MAX;

			return fRandomFloat;
		}


		static public float RandomSignedUnitFloat()
		{
			int nRandomS32 = m_random.Next();
			// Doubling the scale maps Next() into 0..2, and subtracting 1 moves that into -1 up to
			// just under 1. Each component of RandomSignedUnitVector3 is drawn this way on its
			// own, so that vector is not normalised to length 1.
			float fRandomFloat = nRandomS32 * ( MATH_ONE_OVER_S32_MAX * 2 );
			fRandomFloat -= 1;
			return fRandomFloat;
		
		}

		static public float LERPFloat( float fFrom, float fTo, float f0to1 )
		{
			// No clamping is done, so f0to1 values outside 0..1 extrapolate past fFrom or fTo.
			float fRet = fTo - fFrom;
			fRet *= f0to1;
			fRet += fFrom;
			
			return fRet;
		}

		/// <summary>
		/// Both angles are wrapped into -PI..PI first. When they are more than PI apart,
		/// one is shifted by 2*PI so the interpolation takes the shorter way across ±PI.
		/// </summary>
		static public float LerpAngle( float fFrom, float fTo, float fFrac )
		{
			fFrom = RestrictToIntervalFloat( fFrom, -PI, PI );
			fTo = RestrictToIntervalFloat( fTo, -PI, PI );
			
			float fRet = fTo;
			
			// A negative fraction returns the wrapped start angle, and a fraction of 1 or more
			// returns the wrapped end angle. Only fractions in between are interpolated.
			if( fFrac < 0.0f )
			{
				fRet = fFrom;
			}
			else if( fFrac < 1.0f )
			{
				if( ( fTo - fFrom ) > PI )
				{
					fRet = LERPFloat( fFrom + ( PI * 2.0f ), fTo, fFrac );
					fRet = RestrictToIntervalFloat( fRet, -PI, PI );
				}
				else if( ( fFrom - fTo ) > PI )
				{
					// For example, from 3.0 to -3.0 at 0.25, fFrom becomes 3.0-2PI, about -3.283.
					// The lerp gives about -3.212, which is wrapped to about 3.071, so the angle
					// moves the short way through PI.
					fRet = LERPFloat( fFrom - ( PI * 2.0f ), fTo, fFrac );
					fRet = RestrictToIntervalFloat( fRet, -PI, PI );
				}
				else
				{
					fRet = LERPFloat( fFrom, fTo, fFrac );
				}
			}
			
			return fRet;
		}


		static public void Matrix4TansformVector4( out Vector4 pOut, ref Vector4 pIn1, ref Matrix4 pIn2 )
		{
			pOut = new Vector4();
			
			// All four components go through the full matrix, with W weighting the translation
			// row, so W=1 gives a point and W=0 gives a direction.
			pOut.X = pIn1.X * pIn2.M11 + pIn1.Y * pIn2.M21 + pIn1.Z * pIn2.M31 + pIn1.W * pIn2.M41;
			pOut.Y = pIn1.X * pIn2.M12 + pIn1.Y * pIn2.M22 + pIn1.Z * pIn2.M32 + pIn1.W * pIn2.M42;
			pOut.Z = pIn1.X * pIn2.M13 + pIn1.Y * pIn2.M23 + pIn1.Z * pIn2.M33 + pIn1.W * pIn2.M43;
			pOut.W = pIn1.X * pIn2.M14 + pIn1.Y * pIn2.M24 + pIn1.Z * pIn2.M34 + pIn1.W * pIn2.M44; 
		}

		static public void Matrix4Invert( out Matrix4 pOut, ref Matrix4 pIn )
		{
			// The upper 3x3 is transposed and the translation becomes the negated translation
			// times that transpose. This is the true inverse only when the 3x3 part is a pure
			// rotation with no scale or shear, and when the fourth column is (0,0,0,1).
			float l0 = pIn.M11;
			float m0 = pIn.M21;
			float n0 = pIn.M31;
			float o0 = 0.0f;
			
			float l1 = pIn.M12;
			float m1 = pIn.M22;
			float n1 = pIn.M32;
			float o1 = 0.0f;
			
			float l2 = pIn.M13;
			float m2 = pIn.M23;
			float n2 = pIn.M33;
			float o2 = 0.0f;
			
			float l3 = -( pIn.M41 * pIn.M11 + pIn.M42 * pIn.M12 + pIn.M43 * pIn.M13 );
			float m3 = -( pIn.M41 * pIn.M21 + pIn.M42 * pIn.M22 + pIn.M43 * pIn.M23 );
			float n3 = -( pIn.M41 * pIn.M31 + pIn.M42 * pIn.M32 + pIn.M43 * pIn.M33 );
			float o3 = 1.0f;
			
			pOut.M11 = l0;
			pOut.M12 = m0;
			pOut.M13 = n0;
			pOut.M14 = o0;
			
			pOut.M21 = l1;
			pOut.M22 = m1;
			pOut.M23 = n1;
			pOut.M24 = o1;
			
			pOut.M31 = l2;
			pOut.M32 = m2;
			pOut.M33 = n2;
			pOut.M34 = o2;
			
			pOut.M41 = l3;
			pOut.M42 = m3;
			pOut.M43 = n3;
			pOut.M44 = o3;
		}



 }

	// Angle constants the player code uses
	public static class EMath
	{
		public const float PI = LlMath.PI;
		/// <summary>
		/// This constant is half of PI, that is, a right angle in radians.
		/// </summary>
		public const float PI_2 = LlMath.PI / 2.0f;
	}
}
