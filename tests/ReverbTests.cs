/*
 * Runs each reverb animator on a fresh zone, checking its settings after two frames and the frame
 * where reverb turns back.
 */
using UnityEngine;
using Xunit;

public class ReverbTests : Scene
{
	[Fact]
	public void reverbAnimatorTurnsReverbAt2000()
	{
		Sweep<reverbAnimator>(2000);
	}

	[Fact]
	public void reverbAnimator2TurnsReverbAt1000()
	{
		Sweep<reverbAnimator2>(1000);
	}

	static void Sweep<T>(int reverbTop) where T : MonoBehaviour, new()
	{
		GameObject reverb = new GameObject("reverb");
		AudioReverbZone zone = reverb.AddComponent<AudioReverbZone>();
		reverb.AddComponent<T>();

		Run(2, reverb);
		Assert.Equal(-1000, zone.room);
		Assert.Equal(0.122f, zone.decayHFRatio, 4);
		Assert.Equal(0.130f, zone.decayTime, 4);
		Assert.Equal(-1998, zone.reverb);
		Assert.Equal(-9998, zone.reflections);
		Assert.Equal(5555, zone.maxDistance);

		// From −1998, one step a frame reaches reverbTop after reverbTop + 1998 more frames, and
		// the next frame lowers it.
		Run(reverbTop + 2000 - 2, reverb);
		Assert.Equal(reverbTop, zone.reverb);
		Run(1, reverb);
		Assert.Equal(reverbTop - 1, zone.reverb);
	}
}
