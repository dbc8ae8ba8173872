// Stand-in for the standard assets' camera blur (a renderer effect, not rebuilt here): only whether
// it is on.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : Behaviour
	{
	}
}
