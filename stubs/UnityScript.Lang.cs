// Stand-in for the UnityScript runtime (UnityScript.Lang): endScene names the namespace in a using
// and calls nothing of it, so it holds one empty marker type, which makes the namespace exist.
namespace UnityScript.Lang
{
	public static class Marker
	{
	}
}
