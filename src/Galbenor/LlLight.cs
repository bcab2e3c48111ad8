/*
 * Describes the scene's lights. A base record holds a colour vector and a type tag, and subclasses
 * add the data for ambient, directional and point lights. Constructors that take a Colour divide
 * each channel by 255 to get a 0–1 vector, while the Vector3 overloads keep the vector as given.
 * The point-light constructor turns radius, intensity and two shaping factors into linear,
 * quadratic and constant attenuation terms, which LlRenderSceneRender hands to the shader falloff.
 * LlLight offers static factory methods that only forward to these constructors.
 */
using Galbenor;

namespace Galbenor {
    public class SLight
    {
        public  Sce.PlayStation.Core.Vector3	    m_vColour;
        public  ELightType			                m_eType;

        public SLight(Sce.PlayStation.Core.Vector3 pColour, ELightType eType)
        {
            m_vColour = pColour;
            m_eType = eType;
        }
    }

    public class SLightAmbient : SLight
    {
        /// <summary>
        /// Each 0–255 channel is scaled by 1/255, so 255 becomes 1.0 and 128 becomes about 0.502.
        /// </summary>
        public SLightAmbient(Colour pColour):base(new Sce.PlayStation.Core.Vector3(pColour.Red()/255f, pColour.Green()/255f, pColour.Blue()/255f), ELightType.ELT_AMBIENT)
        {
        }

        public SLightAmbient(Sce.PlayStation.Core.Vector3 pColour):base(pColour, ELightType.ELT_AMBIENT)
        {

        }
    }

    public class SLightPoint : SLight
    {
	    public  Sce.PlayStation.Core.Vector3    m_vPosition;
	    public  float			    m_fRadius;
	    public  float			    m_fConstantFactor;
	    public  float			    m_fQuadraticFactor;

	    public  float			    m_fAttLinear;
	    public  float			    m_fAttQuadratic;
	    public  float			    m_fAttConstant;

        public SLightPoint(float fIntensity, Sce.PlayStation.Core.Vector3 pColour, Sce.PlayStation.Core.Vector3 pPosition, float fRadius, 
                            float fConstantFactor, float fQuadraticFactor):base(pColour, ELightType.ELT_POINT)
        {
            // Both factors are clamped into [0,1] before use, so -0.2 becomes 0 and 1.5 becomes 1.
            if (fConstantFactor < 0.0f) fConstantFactor = 0.0f;
	        if (fConstantFactor > 1.0f) fConstantFactor = 1.0f;
	        if (fQuadraticFactor < 0.0f) fQuadraticFactor = 0.0f;
	        if (fQuadraticFactor > 1.0f) fQuadraticFactor = 1.0f;

	        // This is the distance where the falloff starts, e.g. radius 10 with constant factor
	        // 0.5 gives 5.
	        float fYCut = fRadius * fConstantFactor;

	        // fColourMax is the largest of the three colour components, which is then scaled by
	        // the intensity below.
	        float fColourMax = pColour.X;
	        if (fColourMax < pColour.Y)
            {
		        fColourMax = pColour.Y;
	        }
	        if (fColourMax < pColour.Z)
            {
		        fColourMax = pColour.Z;
	        }
            m_vPosition = pPosition;
            m_fRadius = fRadius;
            m_fConstantFactor = fConstantFactor;
            m_fQuadraticFactor = fQuadraticFactor;
	        fColourMax /= fIntensity;
	        // A constant factor of 1 would make fRadius - fYCut zero, so that case takes the
	        // no-attenuation branch. Example: colour max 1, intensity 1, radius 10, constant 0.5,
	        // quadratic 1 gives fYCut 5, linear 0, quadratic 1/75 ≈ 0.0133 and constant 2 - 1.333
	        // ≈ 0.667.
	        if (fConstantFactor < 1.0f && fColourMax > 0.0f)
            {
		        // gradient at the intersection of linear and cubic versions is
		        //	the same

		        // if I set fLinearScaling to 1, the curve is always faded out at
		        //	the edges - disable no cubic effect
		        m_fAttLinear = fColourMax * (1.0f - fQuadraticFactor) / (fRadius - fYCut);

		        // no linear effect
		        m_fAttQuadratic = fColourMax * fQuadraticFactor / (fRadius * fRadius - fYCut * fYCut);

		        // set the other values
		        m_fAttConstant = fColourMax + 1.0f - m_fAttQuadratic * (fRadius * fRadius) - m_fAttLinear * (fRadius);

	        } else
            {
		        // With no attenuation the falloff terms are linear 0, quadratic 0 and constant 1.
		        m_fAttLinear = 0.0f;
		        m_fAttQuadratic = 0.0f;
		        m_fAttConstant  = 1.0f;
	        }
        }
    }

    public class SLightDirectional : SLight
    {
	    public  Sce.PlayStation.Core.Vector3 m_vDirection;
        public SLightDirectional(Colour pColour, Sce.PlayStation.Core.Vector3 vDirection):base(new Sce.PlayStation.Core.Vector3(pColour.Red()/255f, pColour.Green()/255f, pColour.Blue()/255f), ELightType.ELT_DIRECTIONAL)
        {
            m_vDirection = vDirection;
        }
        public SLightDirectional(Sce.PlayStation.Core.Vector3 pColour, Sce.PlayStation.Core.Vector3 vDirection):base(pColour, ELightType.ELT_DIRECTIONAL)
        {
            m_vDirection = vDirection;
        }
    }

    public class LlLight
    {
        public static SLight CreateAmbient(Colour pColour)
        {
            return new SLightAmbient(pColour);
        }

        public static SLightDirectional CreateDirectional(Colour pColour, Sce.PlayStation.Core.Vector3 vDirection)
        {
            return new SLightDirectional(pColour, vDirection);
        }

        /// <summary>
        /// fQuadraticFactor defaults to 1, which makes the linear term 0 whenever attenuation is
        /// computed.
        /// </summary>
        public static SLightPoint CreatePoint(float fIntensity, Sce.PlayStation.Core.Vector3 pColour, Sce.PlayStation.Core.Vector3 pPosition, float fRadius, float fConstantFactor, float fQuadraticFactor = 1.0f)
        {
            return new SLightPoint(fIntensity, pColour, pPosition, fRadius, fConstantFactor, fQuadraticFactor);
        }
    }
}
