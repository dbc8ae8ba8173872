// Stand-in for the Unity engine's ads namespace (an ad service is not rebuilt here): UIControl only
// names it in a using directive, and nothing in it is called.
namespace UnityEngine.Advertisements
{
}
