// Stand-in for the engine's ads package (namespace UnityEngine.Advertisements): only a `using` names
// it, and a namespace exists for another assembly only through a type in it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
