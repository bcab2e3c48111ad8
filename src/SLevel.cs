using Sce.PlayStation.Core;

namespace TelviLin
{
	public class SGridObjectTypeInfo
	{
	public uint		eType;

	public Galbenor.SShape pShape;
	public object pData;
	};

	public class SGridObjectSettings
	{
	public uint		nObjectHash;
	};

	public class SLevelShapeInstance
	{
	public uint		nHash;
	public Galbenor.SShape	pShape;
	public Matrix4		mPos;
	};

	/// <summary>
	/// Each count is meant to give how many entries of the matching array are in use.
	/// </summary>
	public class SLevel
	{
	public uint						nShapeCount;
	public SLevelShapeInstance[]	apShapeInstances;
	public uint						nParticleCount;
	public SLevelParticleInstance[]	apParticleInstances;
	};

	public class SGridObjectTypeInfoList
	{
	/// <summary>
	/// Links to a base list of type infos, forming a chain.
	/// </summary>
	public SGridObjectTypeInfoList	pBaseList;
	public SGridObjectTypeInfo[]           aInfo;
	};

	public class SGridObjectTypeInfoSet
	{
	public uint						nObjectTypeListCount;
	public SGridObjectTypeInfoList[] apTypeInfoLists;
	};

	// ======================================

	public class SGridWorldBackGroundColour
	{
		/// <summary>
		/// Holds colour components as unsigned values.
		/// </summary>
		public uint[] anColourRGB;
	};

	public class SGridWorldAmbientSound
	{
		public uint nAmbientSoundIndex;
	};

	public class SGridWorldLightingSetting
	{
		public uint nLightingIndex;
	};

	public class SGridWorldLevelSize
	{
		public uint nSizeX;
		public uint nSizeZ;
	};

	public class SGridWorldObjectSet
	{
		public uint nObjectSet;
	};

	public class SGridWorldMusicSetting
	{
		/// <summary>
		/// Signed, unlike the other settings, so it can hold a negative track ID.
		/// </summary>
		public int nTrackID;
	};

	public class SGridWorldLevelStyleSetting
	{
		public uint nStyle;
	};

	public class SGridWorldWaterLevelSetting
	{
		public uint nWaterLevel;
	};

	/// <summary>
	/// nType selects which SGridWorld setting class pData holds, e.g. a level size or a music
	/// setting.
	/// </summary>
	public class SGridWorldSetting
	{
	public uint nType;

	public object		pData;
	};

	public class SGridWorldResource
	{
	public SGridWorldSetting[] apSettings;
	};
}
