namespace TelviLin
{
	/// <summary>
	/// Flags: values combine by bitwise OR, e.g. Lighting | Fog = 3.
	/// </summary>
	[System.Flags]
	public enum BasicEnableMode : uint
	{
		Lighting     = 0x01 << 0,
		Fog          = 0x01 << 1,
		BackLighting = 0x01 << 2,
	}

    public enum BasicMotionRepeatMode
    {
		Hold  = 0,
        Cycle = 1,
    }

	public enum BasicFCurveChannelType
	{
		/// <summary>
		/// Zero marks a curve created without a channel type.
		/// </summary>
		None         = 0,   // Indicates error for those create a blank curve without specify
		Visibility   = 1,
		Translation  = 2,
		Rotation     = 3,
		Scaling      = 4,
		Diffuse      = 5,
		Specular     = 6,
		Emission     = 7,
		Ambient      = 8,
		Opacity      = 9,
		Shininess    = 10,
		UVTranslation = 11,
		UVScaling    = 12 
	}
	
	public enum BasicFCurveInterpType
	{
		Constant = 0,
		Linear   = 1,
		Hermite  = 2,
		Cubic    = 3,   // This is for the old cubic interplation method
		Slerp    = 4
	}
	
	public enum BasicFCurveTargetType
	{
		None     = 0,
		Bone     = 1,
		Material = 2,
		Texture  = 3
	}
}
