// Stand-in for engine namespaces that the game names in a using line but takes nothing from.
namespace UnityEngine.UI
{
	// Marks the namespace; the UI package's types are not used.
	internal static class Namespace
	{
	}
}

namespace UnityEngine.Advertisements
{
	// Marks the namespace; the ads package's types are not used.
	internal static class Namespace
	{
	}
}

namespace UnityEngine.Events
{
	// Marks the namespace; the events package's types are not used.
	internal static class Namespace
	{
	}
}
