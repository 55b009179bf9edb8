/*
 * Sweeps the reverb zone on this object; Start needs an AudioReverbZone on the same object and
 * overwrites the inspector field with it. Each Update steps decay HF ratio, decay time, reverb and
 * reflections by fixed per-frame increments. Each increment flips sign at its bounds, so the
 * values bounce back and forth, while room, delays, diffusion and density are rewritten with
 * constant values.
 */
using UnityEngine;


public class reverbAnimator : MonoBehaviour
{
	public AudioReverbZone reverbZone;

	private int rzRoom = -1000;
	private float incDecayHFRatio = 0.001f;
	private float rzDecayHFRatio = 0.120f;
	private float incDecayTime = 0.005f;
	private float rzDecayTime = 0.120f;
	private int incReverb = 1;
	private int rzReverb = -2000;
	private float rzReverbDelay = 0.001f;
	private int incReflections = 1;
	private int rzReflections = -10000;
	private float rzReflectionsDelay = 0.1f;
	private float rzDiffusion = 0.1f;
	private float rzDensity = 50;

	void Start()
	{
		reverbZone = GetComponent<AudioReverbZone>();
		reverbZone.enabled = true;
		reverbZone.reverbPreset = AudioReverbPreset.Auditorium;
		reverbZone.minDistance = 5555;
		reverbZone.maxDistance = 5555;
	}


	void Update()
	{
		reverbZone.room = rzRoom;
		rzDecayHFRatio += incDecayHFRatio;
		if (rzDecayHFRatio <= 0.11f)
			incDecayHFRatio *= -1;
		if (rzDecayHFRatio >= 2f)
			incDecayHFRatio *= -1;
		reverbZone.decayHFRatio = rzDecayHFRatio;
		rzDecayTime += incDecayTime;
		if (rzDecayTime <= 0.11f)
			incDecayTime *= -1;
		// Steps are per frame, not per second: decay time rising from 0.12 by 0.005 reaches 20
		// after about 3976 frames.
		if (rzDecayTime >= 20f)
			incDecayTime *= -1;
		reverbZone.decayTime = rzDecayTime;
		rzReverb += incReverb;
		if (rzReverb <= -2001)
			incReverb *= -1;
		if (rzReverb >= 2000)
			incReverb *= -1;
		reverbZone.reverb = rzReverb;
		reverbZone.reverbDelay = rzReverbDelay;
		rzReflections += incReflections;
		if (rzReflections <= -10000)
			incReflections *= -1;
		if (rzReflections >= 1000)
			incReflections *= -1;
		reverbZone.reflections = rzReflections;
		reverbZone.reflectionsDelay = rzReflectionsDelay;
		reverbZone.diffusion = rzDiffusion;
		reverbZone.density = rzDensity;
	}
}
