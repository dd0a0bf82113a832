// Stand-in for Unity Standard Assets image effects: they hold the settings the code sets; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Bloom : MonoBehaviour
	{
		public float bloomIntensity;
		public Shader blurAndFlaresShader, brightPassFilterShader, lensFlareShader, screenBlendShader;
	}

	public class MotionBlur : MonoBehaviour
	{
		public float blurAmount;
		public Shader shader;
	}

	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		public float intensity, chromaticAberration;
		public Shader vignetteShader, chromAberrationShader, separableBlurShader;
	}
}
