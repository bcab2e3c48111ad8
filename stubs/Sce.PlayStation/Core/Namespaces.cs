// Stand-in for the console SDK: namespaces that the game only names in using lines. A namespace
// is only seen from another assembly through a type in it, hence one internal marker type each.
namespace Sce.PlayStation.Core.Diagnostics
{
	internal static class NamespaceMarker { }
}

namespace Sce.PlayStation.Core.Graphics.Font
{
	internal static class NamespaceMarker { }
}
