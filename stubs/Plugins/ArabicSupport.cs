// Stands in for the ArabicSupport library: the game names its namespace (`using ArabicSupport;`) and uses nothing from it.
// A namespace reaches another assembly only through a type, hence the one internal type below.
namespace ArabicSupport
{
	static class NamespaceMarker { }
}
