/*
 * Plays clips from three pools on a fully 3D audio source at random moments. Start loads the 34
 * clips from Resources into the pools, sets the volume and echo settings at random, fills two
 * pitch tables and starts a once-per-second counter. After that, Update hands off to
 * playAutomatically on each frame the source is silent. That method has a 1-in-1000 chance of
 * choosing a clip and pitch by the GameObject's name and starting it.
 */
using UnityEngine;

public class the_sun_is_for_everyone : MonoBehaviour
{

	AudioSource aud1;
	AudioEchoFilter dubber;

	AudioClip sound1;
	AudioClip sound2;
	AudioClip sound3;
	AudioClip sound4;
	AudioClip sound5;
	AudioClip sound6;
	AudioClip sound7;
	AudioClip sound8;
	AudioClip sound9;
	AudioClip sound10;
	AudioClip sound11;
	AudioClip sound12;
	AudioClip sound13;
	AudioClip sound14;
	AudioClip sound15;
	AudioClip sound16;
	AudioClip sound17;
	AudioClip sound18;
	AudioClip sound19;
	AudioClip sound20;
	AudioClip sound21;
	AudioClip sound22;
	AudioClip sound23;
	AudioClip sound24;
	AudioClip sound25;
	AudioClip sound26;
	AudioClip sound27;
	AudioClip sound28;
	AudioClip sound29;
	AudioClip sound30;
	AudioClip sound31;
	AudioClip sound32;
	AudioClip sound33;
	AudioClip sound34;

	float clipLength;
	int playTime;
	int startTime;
	float startSeconds;
	float soundLength;
	bool triggerSwitch;

	float[] pitches1 = new float[10];
	float[] pitches2 = new float[7];
	float[] cosmicOctaves = new float[4];

	AudioClip[] sounds1 = new AudioClip[14];
	AudioClip[] sounds2 = new AudioClip[10];
	AudioClip[] sounds3 = new AudioClip[10];


	float volumeMax = 0.5f;
	float volumeMin = 0.3f;



	/// <summary>
	/// threeQuartersHertz is derived from this at start; nothing reads either after that.
	/// </summary>
	float oneHertz = 0.00022636726f;
	float threeQuartersHertz;

	/// <summary>
	/// Counted up once per second by tickTock, through the repeating invoke set in Start.
	/// </summary>
	int seconds;

	void Start()
	{
			InvokeRepeating("tickTock", 1.0f, 1.0f);

			threeQuartersHertz = oneHertz * .75f;



		// Reuses an AudioSource already on the object and adds one only if none exists; the
		// settings below overwrite its values either way.
		if (!this.gameObject.TryGetComponent(out aud1))
		{
			aud1 = this.gameObject.AddComponent<AudioSource>();
		}

		// Resources.Load returns null for a path with no asset, and such a null goes into the pool
		// unchanged.
		sound1 = (AudioClip)Resources.Load("Sounds/sun-1-001");
		sound2 = (AudioClip)Resources.Load("Sounds/sun-1-002");
		sound3 = (AudioClip)Resources.Load("Sounds/sun-1-003");
		sound4 = (AudioClip)Resources.Load("Sounds/sun-1-004");
		sound5 = (AudioClip)Resources.Load("Sounds/sun-1-005");
		sound6 = (AudioClip)Resources.Load("Sounds/sun-1-006");
		sound7 = (AudioClip)Resources.Load("Sounds/sun-1-007");
		sound8 = (AudioClip)Resources.Load("Sounds/sun-1-008");
		sound9 = (AudioClip)Resources.Load("Sounds/sun-1-009");
		sound10 = (AudioClip)Resources.Load("Sounds/sun-1-010");
		sound11 = (AudioClip)Resources.Load("Sounds/sun-1-011");
		sound12 = (AudioClip)Resources.Load("Sounds/sun-1-012");
		sound13 = (AudioClip)Resources.Load("Sounds/sun-1-013");
		sound14 = (AudioClip)Resources.Load("Sounds/sun-1-014");
		sound15 = (AudioClip)Resources.Load("Sounds/sun-2-001");
		sound16 = (AudioClip)Resources.Load("Sounds/sun-2-002");
		sound17 = (AudioClip)Resources.Load("Sounds/sun-2-003");
		sound18 = (AudioClip)Resources.Load("Sounds/sun-2-004");
		sound19 = (AudioClip)Resources.Load("Sounds/sun-2-005");
		sound20 = (AudioClip)Resources.Load("Sounds/sun-2-006");
		sound21 = (AudioClip)Resources.Load("Sounds/sun-2-007");
		sound22 = (AudioClip)Resources.Load("Sounds/sun-2-008");
		sound23 = (AudioClip)Resources.Load("Sounds/sun-2-009");
		sound24 = (AudioClip)Resources.Load("Sounds/sun-2-010");
		sound25 = (AudioClip)Resources.Load("Sounds/sun-3-001");
		sound26 = (AudioClip)Resources.Load("Sounds/sun-3-002");
		sound27 = (AudioClip)Resources.Load("Sounds/sun-3-003");
		sound28 = (AudioClip)Resources.Load("Sounds/sun-3-004");
		sound29 = (AudioClip)Resources.Load("Sounds/sun-3-005");
		sound30 = (AudioClip)Resources.Load("Sounds/sun-3-006");
		sound31 = (AudioClip)Resources.Load("Sounds/sun-3-007");
		sound32 = (AudioClip)Resources.Load("Sounds/sun-3-008");
		sound33 = (AudioClip)Resources.Load("Sounds/sun-3-009");
		sound34 = (AudioClip)Resources.Load("Sounds/sun-3-010");

		sounds1[0] = sound1;
		sounds1[1] = sound2;
		sounds1[2] = sound3;
		sounds1[3] = sound4;
		sounds1[4] = sound5;
		sounds1[5] = sound6;
		sounds1[6] = sound7;
		sounds1[7] = sound8;
		sounds1[8] = sound9;
		sounds1[9] = sound10;
		sounds1[10] = sound11;
		sounds1[11] = sound12;
		sounds1[12] = sound13;
		sounds1[13] = sound14;
		sounds2[0] = sound15;
		sounds2[1] = sound16;
		sounds2[2] = sound17;
		sounds2[3] = sound18;
		sounds2[4] = sound19;
		sounds2[5] = sound20;
		sounds2[6] = sound21;
		sounds2[7] = sound22;
		sounds2[8] = sound23;
		sounds2[9] = sound24;
		sounds3[0] = sound25;
		sounds3[1] = sound26;
		sounds3[2] = sound27;
		sounds3[3] = sound28;
		sounds3[4] = sound29;
		sounds3[5] = sound30;
		sounds3[6] = sound31;
		sounds3[7] = sound32;
		sounds3[8] = sound33;
		sounds3[9] = sound34;

		// Volume is drawn once per object in Start, between 0.3 and 0.5, and stays the same for
		// every clip played.
		aud1.volume = Random.Range(volumeMin, volumeMax);
		aud1.spatialize = true;
		aud1.spatialBlend = 1f;
		aud1.dopplerLevel = 0;
		// With linear rolloff the source plays at full volume within 1 unit and fades to silence
		// at 200.
		aud1.rolloffMode = AudioRolloffMode.Linear;
		aud1.minDistance = 1;
		aud1.maxDistance = 200;
		aud1.reverbZoneMix = 1f;

		if (!this.gameObject.TryGetComponent(out dubber))
		{
			dubber = this.gameObject.AddComponent<AudioEchoFilter>();
		}
		// The echo filter starts disabled. Its delay uses the integer overload of Random.Range, so
		// it is a whole number from 10 to 4999 milliseconds.
		dubber.enabled = false;
		dubber.delay = Random.Range(10, 5000);
		dubber.decayRatio = Random.Range(0f, 0.75f);
		dubber.dryMix = 1f;
		dubber.wetMix = Random.Range(0f, 0.75f);

		// The value 1 sits at two indices, so a uniform pick yields pitch 1 with a chance of 2 in
		// 10.
		pitches1[0] = 1;
		pitches1[1] = 0.5f;
		pitches1[2] = 0.625f;
		pitches1[3] = 0.75f;
		pitches1[4] = 0.8333f;
		pitches1[5] = 1f;
		pitches1[6] = 0.25f;
		pitches1[7] = 0.3125f;
		pitches1[8] = 0.375f;
		pitches1[9] = 0.41665f;

		// Here 1 also appears twice, a chance of 2 in 7.
		pitches2[0] = 1;
		pitches2[1] = 0.5f;
		pitches2[2] = 0.625f;
		pitches2[3] = 0.66665f;
		pitches2[4] = 0.8333f;
		pitches2[5] = 1f;
		pitches2[6] = 1.0417f;
	}



	public void tickTock()
	{
		seconds++;
	}


	void playAutomatically()
	{
		// Integer Random.Range excludes its maximum, so this passes only for 0. That is 1 chance
		// in 1000 per frame, or about one start every 16.7 seconds of silence at 60 fps.
		if (!aud1.isPlaying && Random.Range(0, 1000) < 1)
		{

			// The pool depends on the exact GameObject name. With any other name no clip or pitch
			// is set, and Play uses whatever clip and pitch the source already has.
			if (this.name == "sun1") //refrain
			{
				aud1.clip = sounds1[Random.Range(0, sounds1.Length)];
				aud1.pitch = pitches1[(Random.Range(0, pitches1.Length))];



			}
			else if (this.name == "sun2") //verse
			{
				aud1.clip = sounds2[Random.Range(0, sounds2.Length)];
				// The verse pool draws from pitches1, like the refrain; only the weeping pool uses
				// pitches2.
				aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];

			
			}

			else if (this.name == "sun3") //weeping
			{
				aud1.clip = sounds3[Random.Range(0, sounds3.Length)];
				aud1.pitch = pitches2[Random.Range(0, pitches2.Length)];

			}
			
			


			aud1.Play();

		}

	}


	void Update()
	{


		if (!aud1.isPlaying)
		{
			playAutomatically();
		}

	}


}
