// Stand-in for Rewired.UI.ControlMapper: the game only names the namespace in a using line; not Guavaman's code.
namespace Rewired.UI.ControlMapper
{
	static class NamespaceMarker
	{
	}
}
