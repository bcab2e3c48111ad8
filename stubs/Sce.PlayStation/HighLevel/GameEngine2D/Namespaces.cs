// Stand-in for the console SDK: namespaces that the game only names in using lines. A namespace
// is only seen from another assembly through a type in it, hence one internal marker type each.
namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	internal static class NamespaceMarker { }
}

namespace Sce.PlayStation.HighLevel.GameEngine2D.Animator
{
	internal static class NamespaceMarker { }
}
