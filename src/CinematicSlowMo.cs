/*
 * Puts the game into a slow-motion look and back out when a key is pressed or ToggleSlowMo is
 * called. On start it takes the main camera's bloom, motion blur and vignette effects, adding any
 * that are missing. Each toggle starts a coroutine that blends those effects, global audio volume
 * and Time.timeScale between their normal and slow-motion values. Camera.main must exist when
 * Start runs.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class CinematicSlowMo : MonoBehaviour
{

	public KeyCode EnablingKey = KeyCode.C;
	public float TimeScale = 0.1f;
	public float Volume = 0.2f;
	public float BloomIntensity = 0.8f;
	public float BlurAmount = 0.8f;
	public float VignetteIntensity = 0.3f;
	public float SlowMoEnablingTime = 0.5f;
	public float SlowMoDisablingTime = 0.3f;
	MotionBlur _MotionBlur = null;
	VignetteAndChromaticAberration _Vignette = null;
	Bloom _Bloom = null;

	public AudioClip OnSound_Clip;
	public AudioClip OffSound_Clip;

	AudioSource OnSoundSource;
	AudioSource OffSoundSource;

	/// <summary>
	/// Set only when a ramp coroutine finishes, so ToggleSlowMo picks its direction from the last
	/// completed ramp.
	/// </summary>
	bool on = false;

	void Start()
	{
		// Both sources are added at runtime and never play on awake; the clips sound only when a
		// ramp starts.
		OnSoundSource = gameObject.AddComponent<AudioSource> ();
		OffSoundSource = gameObject.AddComponent<AudioSource> ();
		OnSoundSource.playOnAwake = false;
		OffSoundSource.playOnAwake = false;
		OnSoundSource.clip = OnSound_Clip;
		OffSoundSource.clip = OffSound_Clip;

		//Bloom Stuff
		if (Camera.main.GetComponent<Bloom>() != null)
			_Bloom = Camera.main.GetComponent<Bloom>();
		else
		{
			// Effects added here get their shaders looked up by name and start at zero strength,
			// so adding them changes nothing on screen until a ramp runs.
			_Bloom = Camera.main.gameObject.AddComponent<Bloom> ();
			_Bloom.blurAndFlaresShader = Shader.Find("Hidden/BlurAndFlares");
			_Bloom.brightPassFilterShader = Shader.Find("Hidden/BrightPassFilter2");
			_Bloom.lensFlareShader = Shader.Find("Hidden/LensFlareCreate");
			_Bloom.screenBlendShader = Shader.Find("Hidden/BlendForBloom");
			_Bloom.bloomIntensity = 0;
		}

		//Motion Blur
		if (Camera.main.GetComponent<MotionBlur>() != null)
			_MotionBlur = Camera.main.GetComponent<MotionBlur>();
		else
		{
			_MotionBlur = Camera.main.gameObject.AddComponent<MotionBlur> ();
			_MotionBlur.shader = Shader.Find("Hidden/MotionBlur");
			_MotionBlur.blurAmount = 0;
		}

		//Vignetting
		if (Camera.main.GetComponent<VignetteAndChromaticAberration>())
			_Vignette = Camera.main.GetComponent<VignetteAndChromaticAberration>();
		else
		{
			_Vignette = Camera.main.gameObject.AddComponent<VignetteAndChromaticAberration> ();
			_Vignette.vignetteShader = Shader.Find("Hidden/Vignetting");
			_Vignette.chromAberrationShader = Shader.Find("Hidden/ChromaticAberration");
			_Vignette.separableBlurShader = Shader.Find("Hidden/SeparableBlur");
			_Vignette.chromaticAberration = 0;
			_Vignette.intensity = 0;
		}
	}

	void Update()
	{
		if (Input.GetKeyDown (EnablingKey)) {
			ToggleSlowMo ();
		}
	}

	public void ToggleSlowMo()
	{
		if(!on)		
		StartCoroutine(StartSlowMo());
		else
		StartCoroutine(StopSlowMo());
	}

	IEnumerator StartSlowMo()
	{
		if (OnSoundSource != null) {
			OnSoundSource.Play ();
		}

		// The fraction f/SlowMoEnablingTime drives every blend; with the defaults at f=0.25,
		// Time.timeScale = Lerp(1, 0.1, 0.5) = 0.55. Because Time.deltaTime is scaled by
		// Time.timeScale, f grows more slowly as the game slows, so the ramp lasts longer in real
		// seconds than SlowMoEnablingTime.
		for (float f=0; f<SlowMoEnablingTime; f+= Time.deltaTime) {
			_Bloom.bloomIntensity = Mathf.Lerp(0,BloomIntensity,f/SlowMoEnablingTime);
			_MotionBlur.blurAmount = Mathf.Lerp(0,BlurAmount,f/SlowMoEnablingTime);
			_Vignette.intensity = Mathf.Lerp(0,VignetteIntensity,f/SlowMoEnablingTime);
			// AudioListener.volume is global, so this lowers all game audio, not just this
			// object's sources.
			AudioListener.volume = Mathf.Lerp(1,Volume,f/SlowMoEnablingTime);
			Time.timeScale = Mathf.Lerp(1,TimeScale,f/SlowMoEnablingTime);
			yield return null;
		}
		on = true;
	}
	IEnumerator StopSlowMo()
	{
		if (OffSoundSource != null) {
			OffSoundSource.Play ();
		}

		for (float f=0; f<SlowMoDisablingTime; f+= Time.deltaTime) {
			_Bloom.bloomIntensity = Mathf.Lerp(BloomIntensity,0,f/SlowMoDisablingTime);
			_MotionBlur.blurAmount = Mathf.Lerp(BlurAmount,0,f/SlowMoDisablingTime);
			_Vignette.intensity = Mathf.Lerp(VignetteIntensity,0,f/SlowMoDisablingTime);
			AudioListener.volume = Mathf.Lerp(Volume,1,f/SlowMoDisablingTime);
			Time.timeScale = Mathf.Lerp(TimeScale,1,f/SlowMoDisablingTime);
			yield return null;
		}
		// The loop ends with the fraction still below 1, so every value is set to its resting
		// state here.
		_Bloom.bloomIntensity = 0;
		_MotionBlur.blurAmount = 0;
		_Vignette.intensity = 0;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		on = false;
	}
}
