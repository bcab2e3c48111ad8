// Stand-in for the console SDK: graphics state enums.
namespace Sce.PlayStation.Core.Graphics
{
	public enum BlendFuncMode { Add, Subtract, ReverseSubtract }

	public enum BlendFuncFactor { Zero, One, SrcColor, OneMinusSrcColor, SrcAlpha, OneMinusSrcAlpha }

	public enum CullFaceMode { None, Front, Back }

	public enum CullFaceDirection { Cw, Ccw }

	public enum DepthFuncMode { Never, Less, Equal, LEqual, Greater, GEqual, NotEqual, Always }

	public enum EnableMode { None, ScissorTest, CullFace, Blend, DepthTest }

	public enum ShaderType { TextureRgba }

	/// <summary>
	/// Only float formats here; the SDK's VertexFormat also has half, short and byte formats.
	/// </summary>
	public enum VertexFormat { None, Float, Float2, Float3, Float4 }

	public enum DrawMode { Points, Lines, LineStrip, Triangles, TriangleStrip, TriangleFan }
}
