// Stand-in for the UnityScript.Lang namespace: the game only names it in `using` lines, so it only has to exist. Not UnityScript.
namespace UnityScript.Lang
{
	public static class NamespaceMarker
	{
	}
}
