// Stand-in for the console SDK: depth test settings as handed to and from the context.
namespace Sce.PlayStation.Core.Graphics
{
	public struct DepthFunc
	{
		internal DepthFuncMode Mode;
		public bool WriteMask;
	}
}
