/*
 * Checks the sound scripts by running suns and spheres frame by frame until they play, then
 * reading the clip, pitch, samples, volume and colour they leave. The tests rely on each script
 * adding its own AudioSource. One test reads the Debug.Log line by pointing Console at a
 * StringWriter.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
	// Two 660-second cycles: a cycle whose play moment is drawn as 0 is skipped.
	const int twoCycles = 2 * 660 * 60;

	[Fact]
	public void SunsPlayClipsOfTheirOwnSetsAtPitchesOfTheirOwnTables()
	{
		float[] pitches1 = { 1, 0.5f, 0.625f, 0.75f, 0.8333f, 0.25f, 0.3125f, 0.375f, 0.41665f };
		float[] pitches2 = { 1, 0.5f, 0.625f, 0.66665f, 0.8333f, 1.0417f };
		GameObject[] suns = { Build<the_sun_is_for_everyone>("sun1"), Build<the_sun_is_for_everyone>("sun2"), Build<the_sun_is_for_everyone>("sun3") };
		AudioSource kept = suns[0].AddComponent<AudioSource>();
		AudioEchoFilter keptEcho = suns[0].AddComponent<AudioEchoFilter>();
		AudioSource[] sources = new AudioSource[3];
		string[] clips = new string[3];
		float[] pitches = new float[3];
		// Stops once every sun has been seen playing, keeping the clip and pitch of its first
		// play; the limit is 60000 frames.
		for (int frame = 0; frame < 60000 && clips.Contains(null); frame++)
		{
			Run(1, suns);
			for (int i = 0; i < 3; i++)
			{
				sources[i] = suns[i].GetComponent<AudioSource>();
				if (sources[i].isPlaying && clips[i] == null)
				{
					clips[i] = sources[i].clip.name;
					pitches[i] = sources[i].pitch;
				}
			}
		}
		// sun1 draws from clips 001 to 014 of its set, while sun2 and sun3 draw from 001 to 010.
		Assert.Matches("^sun-1-0(0[1-9]|1[0-4])$", clips[0]);
		Assert.Matches("^sun-2-0(0[1-9]|10)$", clips[1]);
		Assert.Matches("^sun-3-0(0[1-9]|10)$", clips[2]);
		// Floats are compared exactly, so a pitch must equal a table value as written.
		Assert.Contains(pitches[0], pitches1);
		Assert.Contains(pitches[1], pitches1);
		Assert.Contains(pitches[2], pitches2);
		// sun1 was given an AudioSource and an AudioEchoFilter before its first frame. The source
		// seen playing must be that one, and the filter must be left disabled.
		Assert.Same(kept, sources[0]);
		Assert.Same(keptEcho, suns[0].GetComponent<AudioEchoFilter>());
		Assert.False(keptEcho.enabled);
	}

	[Fact]
	public void SunWithAnotherNamePlaysNothing()
	{
		GameObject moon = Build<the_sun_is_for_everyone>("moon");
		AudioSource source = null;
		// Reading isPlaying every frame needs the script to have added a source even under this
		// name.
		for (int frame = 0; frame < 10000; frame++)
		{
			Run(1, moon);
			source = moon.GetComponent<AudioSource>();
			Assert.False(source.isPlaying);
		}
		Assert.Null(source.clip);
	}

	[Fact]
	public void SpheresTakeTheClipAndColourOfTheirNumberAndEachPlaysInACycle()
	{
		string[] clips = { "v5_poly_pad14_C#4", "v5_poly_pad13_C#5", "v5_poly_pad3_C#4", "v5_poly_pad12_C#5", "v5_poly_pad6_bass_C#1", "rain", "GrandPianoC#1", "GrandPianoC#5", "GrandPianoPadC#5" };
		float[] hues = { 0, 0.08f, 0.15f, 0.19f, 0.37f, 0.5f, 0.666f, 0.8f, 0 };
		GameObject[] spheres = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			spheres[i] = new GameObject("sphere" + (i + 1));
			spheres[i].AddComponent<MeshRenderer>();
			spheres[i].AddComponent<v5_poly_pad_concentric_automatic>();
		}
		// One frame sets every sphere's clip, colour and scale; only sphere9 has saturation 0.5.
		Run(1, spheres);
		for (int i = 0; i < 9; i++)
		{
			Assert.Equal(clips[i], spheres[i].GetComponent<AudioSource>().clip.name);
			float hue, saturation, value;
			Color.RGBToHSV(spheres[i].GetComponent<Renderer>().material.color, out hue, out saturation, out value);
			Assert.Equal(hues[i], hue, 3);
			Assert.Equal(i == 8 ? 0.5f : 1, saturation, 3);
			Vector3 size = spheres[i].transform.localScale;
			Assert.All(new[] { size.x, size.y, size.z }, axis => Assert.InRange(axis, 0.95f, 1.15f));
		}

		bool[] played = new bool[9];
		for (int frame = 0; frame < twoCycles; frame++)
		{
			Run(1, spheres);
			for (int i = 0; i < 9; i++)
				played[i] |= spheres[i].GetComponent<AudioSource>().isPlaying;
		}
		Assert.All(played, Assert.True);
	}

	[Fact]
	public void SpherePlaysBlackAndBackAndForthThenGetsItsColourBack()
	{
		GameObject sphere = new GameObject("sphere7");
		Renderer renderer = sphere.AddComponent<MeshRenderer>();
		sphere.AddComponent<v5_poly_pad_concentric_automatic>();
		Run(1, sphere);
		AudioSource source = sphere.GetComponent<AudioSource>();
		Color colour = renderer.material.color;
		float volume = source.volume;
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Debug.Log writes to Console, so the line printed as sphere7 starts playing lands in log;
		// finally restores the console even if a frame throws.
		Console.SetOut(log);
		try
		{
			for (int frame = 0; frame < twoCycles && !source.isPlaying; frame++)
				Run(1, sphere);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.StartsWith("sphere7sound: GrandPianoC#1, pitch: ", log.ToString());
		Assert.EndsWith(", colour: RGBA(0.000, 0.000, 0.000, 0.000)" + Environment.NewLine, log.ToString());

		// Counts turns in timeSamples: turnsBack when it starts falling, roundTrips when it rises
		// again. step starts at 1 because play begins forward.
		int turnsBack = 0;
		int roundTrips = 0;
		int lowest = int.MaxValue;
		int step = 1;
		int position = source.timeSamples;
		for (int frame = 0; frame < twoCycles && source.isPlaying; frame++)
		{
			Assert.Equal(new Color(0, 0, 0, 0), renderer.material.color);
			Run(1, sphere);
			int newStep = Math.Sign(source.timeSamples - position);
			// Stop resets the samples to 0, so the drop in the frame where play ends is not
			// counted as a turn.
			if (source.isPlaying && newStep != step)
			{
				if (newStep < 0)
					turnsBack++;
				else
					roundTrips++;
				step = newStep;
			}
			if (step < 0)
				lowest = Math.Min(lowest, source.timeSamples);
			position = source.timeSamples;
		}
		Assert.False(source.isPlaying);
		Assert.InRange(roundTrips, 1, 4);
		Assert.Equal(roundTrips, turnsBack);
		// Piano clips turn forward again at sample 9000, within a frame's play.
		Assert.InRange(lowest, 9000 - 44100 / 60, 9000);
		// Volume falls 0.01 per round trip, so two trips leave it 0.02 lower.
		Assert.Equal(volume - 0.01f * roundTrips, source.volume, 4);
		Run(1, sphere);
		// One frame after play ends, the colour from before play is back.
		Assert.Equal(colour, renderer.material.color);

		// The next play starts at the sphere's own volume again: wait out this cycle and up to two more.
		for (int frame = 0; frame < 2 * twoCycles && !source.isPlaying; frame++)
			Run(1, sphere);
		Assert.True(source.isPlaying);
		Assert.Equal(volume, source.volume);
	}
}
