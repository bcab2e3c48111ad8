/*
 * Builds static tables that pair a background prop's shape hash with a type code and a data object
 * whose class goes with that code. The pairings are: campfire data with 1, ice truck data with 2,
 * scrolling background data with 3, animated prop data with 4, and optional effect and light data
 * with 0, where pData may also be null. Other code reads the table only through the public
 * resource array. The private fields exist to be referenced from it. All of it is built once, when
 * the static fields are initialised in the order they are written.
 */
namespace TelviLin
{
	/* BackgroundPropList charts the behaviour data attached to background props */
	public class CFG_BackgroundPropList
	{
		/// <summary>
		/// The wheel shapes are declared before IceTruckData because static field initialisers run
		/// in textual order. If they were moved below it, the wheel entries would capture default,
		/// unset shapes instead of these.
		/// </summary>
		private static Galbenor.SShape SHP_Prop_Truckwheespair = new Galbenor.SShape() { nShapeHash = 2920832867, pShapeFilename = "PROP_TRUCKWHEELSPAIR.MDX" };
		/// <summary>
		/// Used for one of the seven wheel slots; the other six use the pair shape above.
		/// </summary>
		private static Galbenor.SShape SHP_Prop_Truckwheel = new Galbenor.SShape() { nShapeHash = 1595637460, pShapeFilename = "PROP_TRUCKWHEEL.MDX" };

		/// <summary>
		/// One object, assigned to two table entries below rather than built twice. nWheelCount is
		/// kept equal to the length of aWheelInfo, seven here, and each wheel has its own
		/// nAttachHash.
		/// </summary>
		private static SIceTruckData IceTruckData = new SIceTruckData()
		{
			fTruckBounceRange = 0.15f,
			fTruckBounceSmoothness = 0.9f,
			fWheelBounceRange = 0.1f,
			fWheelBounceSmoothness = 0.8f,
			pSnowKickUpPFX = new Galbenor.SParticleEffect("TRUCKWHEELSNOWKICKUP"),
			nWheelCount = 7,
			aWheelInfo = new SIceTruckWheelInfo[]
			{
				new SIceTruckWheelInfo() { nAttachHash = 1306380236, pWheelShape = SHP_Prop_Truckwheespair },
				new SIceTruckWheelInfo() { nAttachHash = 1306380239, pWheelShape = SHP_Prop_Truckwheespair },
				new SIceTruckWheelInfo() { nAttachHash = 3972091432, pWheelShape = SHP_Prop_Truckwheel },
				new SIceTruckWheelInfo() { nAttachHash = 4292659661, pWheelShape = SHP_Prop_Truckwheespair },
				new SIceTruckWheelInfo() { nAttachHash = 4292659662, pWheelShape = SHP_Prop_Truckwheespair },
				new SIceTruckWheelInfo() { nAttachHash = 4292659663, pWheelShape = SHP_Prop_Truckwheespair },
				new SIceTruckWheelInfo() { nAttachHash = 4292659656, pWheelShape = SHP_Prop_Truckwheespair },
			},
		};

		/// <summary>
		/// In each entry, nAnimCount, nEffectCount and nLightCount equal the lengths of the arrays
		/// beside them. The animated entries compute their one animation hash from
		/// string.GetHashCode at initialisation rather than storing a literal like every other hash
		/// here. Several entries carry nShapeHash 0. The final entry is the only one whose nType is
		/// 0xFFFFFFFF, the largest uint value.
		/// </summary>
		public static SBackgroundPropInfo[] resource =
		{
			new SBackgroundPropInfo()
			{
				// The only entry of type 1; its data names its two particle effects by string
				// rather than by hash.
				nShapeHash = 4172141885, nType = 1,
				pData = new SCampFireData()
				{
					pFireEffect = new Galbenor.SParticleEffect("CAMPFIRE"),
					pSmolderEffect = new Galbenor.SParticleEffect("CAMPFIRESMOLDER"),
				},
			},
			new SBackgroundPropInfo() { nShapeHash = 105376822, nType = 2, pData = IceTruckData },
			new SBackgroundPropInfo() { nShapeHash = 2686342258, nType = 2, pData = IceTruckData },
			new SBackgroundPropInfo() { nShapeHash = 3355369534, nType = 3, pData = new SScrollingBackgroundData() { fLength = 100.0f } },
			new SBackgroundPropInfo() { nShapeHash = 3355369533, nType = 3, pData = new SScrollingBackgroundData() { fLength = 100.0f } },
			new SBackgroundPropInfo() { nShapeHash = 3355369532, nType = 3, pData = new SScrollingBackgroundData() { fLength = 100.0f } },
			new SBackgroundPropInfo() { nShapeHash = 3355369531, nType = 3, pData = new SScrollingBackgroundData() { fLength = 100.0f } },
			new SBackgroundPropInfo()
			{
				nShapeHash = 1986387388, nType = 4,
				pData = new SAnimatedPropData()
				{
					fWaitTime = 2.0f,
					fWaitTimeRandom = 2.0f,
					nWaitIdleAnimHash = 0,
					nAnimCount = 1,
					anAnimHashes = new uint[] { (uint)"IDLE".GetHashCode() },
				},
			},
			new SBackgroundPropInfo()
			{
				nShapeHash = 1986387391, nType = 4,
				pData = new SAnimatedPropData()
				{
					fWaitTime = 2.0f,
					fWaitTimeRandom = 2.0f,
					nWaitIdleAnimHash = 0,
					nAnimCount = 1,
					anAnimHashes = new uint[] { (uint)"IDLE".GetHashCode() },
				},
			},
			new SBackgroundPropInfo()
			{
				nShapeHash = 3964053242, nType = 0,
				pData = new SBackgroundPropOptionalData()
				{
					nIdleAnimHash = 0,
					pEffects = new SAttachedEffectsInfo()
					{
						nEffectCount = 1,
						aEffects = new SAttachedEffect[]
						{
							new SAttachedEffect() { nHash = 3812383104, pPFX = new Galbenor.SParticleEffect("CAMPFIRE") },
						},
					},
					pLights = new SAttachedLightsInfo()
					{
						nLightCount = 1,
						aLights = new SAttachedLight[]
						{
							new SAttachedLight()
							{
								// Uses the same nHash as the effect above. The flicker data gives
								// random ranges of 64 per colour channel and 0.5 per axis of
								// offset, each paired with a smoothness value.
								nHash = 3812383104, nLightType = 0,
								nColourR = 255, nColourG = 192, nColourB = 0,
								fRadius = 6.0f, fConstant = 0.7f, fQuadratic = 1.0f,
								nAnimationType = ELightAnimationType.ELAT_FLICKER,
								pAnimationData = new SLightAnimationFlicker()
								{
									nColourRandR = 64, nColourRandG = 64, nColourRandB = 64,
									fColourSmoothness = 0.8f,
									fAttConstantRand = 1.0f,
									fAttConstantSmoothness = 0.85f,
									vOffsetRand = new Sce.PlayStation.Core.Vector3(0.5f, 0.5f, 0.5f),
									fOffsetSmoothness = 0.85f,
								},
							},
						},
					},
				},
			},
			new SBackgroundPropInfo()
			{
				nShapeHash = 4045581109, nType = 0,
				pData = new SBackgroundPropOptionalData()
				{
					nIdleAnimHash = 0,
					pEffects = null,
					pLights = new SAttachedLightsInfo()
					{
						nLightCount = 1,
						aLights = new SAttachedLight[]
						{
							new SAttachedLight()
							{
								// Sets no nAnimationType or pAnimationData, so those keep their
								// default values, unlike the flickering light above.
								nHash = 1298465913, nLightType = 0,
								nColourR = 255, nColourG = 255, nColourB = 255,
								fRadius = 3.0f, fConstant = 0.5f, fQuadratic = 1.0f,
							},
						},
					},
				},
			},
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 0, pData = null },
			new SBackgroundPropInfo()
			{
				nShapeHash = 1669227071, nType = 0,
				pData = new SBackgroundPropOptionalData()
				{
					nIdleAnimHash = 0,
					pEffects = null,
					pLights = new SAttachedLightsInfo()
					{
						nLightCount = 1,
						aLights = new SAttachedLight[]
						{
							new SAttachedLight()
							{
								// This light and the next share nHash and colour and differ only
								// in radius, 5.0 against 8.0.
								nHash = 3441609696, nLightType = 0,
								nColourR = 255, nColourG = 255, nColourB = 180,
								fRadius = 5.0f, fConstant = 0.5f, fQuadratic = 1.0f,
							},
						},
					},
				},
			},
			new SBackgroundPropInfo()
			{
				nShapeHash = 1497172451, nType = 0,
				pData = new SBackgroundPropOptionalData()
				{
					nIdleAnimHash = 0,
					pEffects = null,
					pLights = new SAttachedLightsInfo()
					{
						nLightCount = 1,
						aLights = new SAttachedLight[]
						{
							new SAttachedLight()
							{
								nHash = 3441609696, nLightType = 0,
								nColourR = 255, nColourG = 255, nColourB = 180,
								fRadius = 8.0f, fConstant = 0.5f, fQuadratic = 1.0f,
							},
						},
					},
				},
			},
			new SBackgroundPropInfo() { nShapeHash = 2599813874, nType = 0, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 5, pData = null },
			new SBackgroundPropInfo() { nShapeHash = 0, nType = 0xFFFFFFFF, pData = null },
		};
	}
}
