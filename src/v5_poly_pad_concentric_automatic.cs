/*
 * Drives one sphere as a self-playing ambient sound source. Start picks a clip and colour from the
 * object's name, randomizes scale, pitch, volume and a disabled echo filter, and schedules
 * tickTock once a second. tickTock counts through 660-second cycles and calls playAutomatically at
 * one random second of each cycle, which darkens the material and starts playback. While the
 * source plays, Update bounces the playhead between two sample marks by negating the pitch through
 * playBackwards and playForwards. Once playback stops, Update restores the resting colour and
 * re-arms the trigger.
 */
using UnityEngine;

public class v5_poly_pad_concentric_automatic : MonoBehaviour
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

    /// <summary>
    /// Filled by Start as a geometric series: each entry is 1.3333 times the previous, so
    /// pitches[12] is about 0.0625 * 31.56, roughly 1.97.
    /// </summary>
    float[] pitches = new float[13];
    /// <summary>
    /// Four pitches a halving apart: 1 minus threeQuartersHertz, then half, a quarter and an eighth
    /// of that.
    /// </summary>
    float[] cosmicOctaves = new float[4];

    /// <summary>
    /// Sample index at which a forward pass turns backward.
    /// </summary>
    int clipLength;
    /// <summary>
    /// Sample index at which a backward pass turns forward again.
    /// </summary>
    int clipLengthStart;

    /// <summary>
    /// Round trips allowed for the current play; loopBandFCounting counts those already done.
    /// </summary>
    int loopBackAndForthCount;
    int loopBandFCounting;

    /// <summary>
    /// Compared as a string in Update to choose which turn mark to watch.
    /// </summary>
    string playDirection = "forward";

    int playTime;
    int startTime;

    /// <summary>
    /// Set when a play starts and cleared by Update once playback has stopped, so a second play
    /// can't start over a running one.
    /// </summary>
    bool triggerSwitch;

    float volumeMax = 0.5f;
    float volumeMin = 0.1f;

    float oneHertz = 0.00022636726f;
    float threeQuartersHertz;

    Vector3 thisPos;
    /// <summary>
    /// Resting colour that Update restores after each play.
    /// </summary>
    Color thisColor;
    float thisVolume;
    float thisPosX;
    float thisPosY;
    float thisPosZ;

    Vector3 thisSize;

    MeshRenderer myMeshRenderer;
    Renderer myRenderer;

    int seconds;
    int automaticPlaySeconds;


    void Start()
    {
        // First call after one second, then every second.
        InvokeRepeating("tickTock", 1, 1);

        // Int range excludes 660, so this is 0 to 659; a pick of 0 never matches because seconds
        // is at least 1 when compared, so that cycle stays silent.
        automaticPlaySeconds = Random.Range(0, 660);

        threeQuartersHertz = oneHertz * 0.75f;
        transform.localScale = new Vector3(Random.Range(0.95f, 1.15f), Random.Range(0.95f, 1.15f), Random.Range(0.95f, 1.15f));

        thisSize = transform.localScale;

        thisPos = transform.position;
        thisPosX = thisPos.x;
        thisPosY = thisPos.y;
        thisPosZ = thisPos.z;

        if (!gameObject.TryGetComponent<AudioSource>(out aud1))
        {
            aud1 = gameObject.AddComponent<AudioSource>();
        }

        sound1 = Resources.Load("Sounds/v5_poly_pad14_C#4") as AudioClip;
        sound2 = Resources.Load("Sounds/v5_poly_pad13_C#5") as AudioClip;
        sound3 = Resources.Load("Sounds/v5_poly_pad3_C#4") as AudioClip;
        sound4 = Resources.Load("Sounds/v5_poly_pad12_C#5") as AudioClip;
        sound5 = Resources.Load("Sounds/v5_poly_pad6_bass_C#1") as AudioClip;
        sound6 = Resources.Load("Sounds/rain") as AudioClip;
        sound7 = Resources.Load("Sounds/GrandPianoC#1") as AudioClip;
        sound8 = Resources.Load("Sounds/GrandPianoC#5") as AudioClip;
        sound9 = Resources.Load("Sounds/GrandPianoPadC#5") as AudioClip;

        // Later matches overwrite earlier ones; a clip must be assigned here or already be on the
        // source, because clip.samples is read further down.
        if (this.name.IndexOf("sphere1") != -1)
        {
            aud1.clip = sound1;
        }

        if (this.name.IndexOf("sphere2") != -1)
        {
            aud1.clip = sound2;
        }

        if (this.name.IndexOf("sphere3") != -1)
        {
            aud1.clip = sound3;
        }

        if (this.name.IndexOf("sphere4") != -1)
        {
            aud1.clip = sound4;
        }

        if (this.name.IndexOf("sphere5") != -1)
        {
            aud1.clip = sound5;
        }

        if (this.name.IndexOf("sphere6") != -1)
        {
            aud1.clip = sound6;
        }

        if (this.name.IndexOf("sphere7") != -1)
        {
            aud1.clip = sound7;
        }

        if (this.name.IndexOf("sphere8") != -1)
        {
            aud1.clip = sound8;
        }

        if (this.name.IndexOf("sphere9") != -1)
        {
            aud1.clip = sound9;
        }

        // Example: with threeQuartersHertz t, the octave choices are 1 - t, (1 - t) / 2, (1 - t) /
        // 4 and (1 - t) / 8.
        cosmicOctaves[0] = 1.0f - threeQuartersHertz;
        cosmicOctaves[1] = cosmicOctaves[0] * 0.5f;
        cosmicOctaves[2] = cosmicOctaves[0] * 0.25f;
        cosmicOctaves[3] = cosmicOctaves[0] * 0.125f;

        pitches[0] = 0.0625f;
        pitches[1] = pitches[0] * 1.3333f;
        pitches[2] = pitches[1] * 1.3333f;
        pitches[3] = pitches[2] * 1.3333f;
        pitches[4] = pitches[3] * 1.3333f;
        pitches[5] = pitches[4] * 1.3333f;
        pitches[6] = pitches[5] * 1.3333f;
        pitches[7] = pitches[6] * 1.3333f;
        pitches[8] = pitches[7] * 1.3333f;
        pitches[9] = pitches[8] * 1.3333f;
        pitches[10] = pitches[9] * 1.3333f;
        pitches[11] = pitches[10] * 1.3333f;
        pitches[12] = pitches[11] * 1.3333f;

        int forwardTurnPercent = Random.Range(55, 88);
        int backwardTurnPercent = Random.Range(11, 44);

        // Forward passes turn back at between 55% and 87% of the clip, and backward passes turn at
        // between 11% and 43%. For example, a 100000-sample clip with turns at 70% and 20% bounces
        // between sample 20000 and sample 70000.
        clipLength = (int)Mathf.Floor(aud1.clip.samples * forwardTurnPercent / 100);
        clipLengthStart = (int)Mathf.Floor(aud1.clip.samples * backwardTurnPercent / 100);

        // For these three piano clips the backward passes turn at a fixed sample 9000 instead of
        // the random percentage.
        if (aud1.clip == sound7 || aud1.clip == sound8 || aud1.clip == sound9)
        {
            clipLengthStart = 9000;
        }

        // Default pitch for all clips; the checks below replace it for sound5, sound7 and sound8.
        aud1.pitch = Random.Range(0.0625f - threeQuartersHertz, 1 - threeQuartersHertz);

        if (aud1.clip == sound5)
        {
            aud1.pitch = cosmicOctaves[Random.Range(0, cosmicOctaves.Length)];
        }

        if (aud1.clip == sound7)
        {
            aud1.pitch = cosmicOctaves[Random.Range(0, cosmicOctaves.Length)];
        }

        if (aud1.clip == sound8)
        {
            aud1.pitch = Random.Range(0.5f - threeQuartersHertz, 1 - threeQuartersHertz);
        }

        // Volume lies between 0.1 and 0.5 and is saved so each play can start from it again.
        aud1.volume = Random.Range(volumeMin, volumeMax);
        thisVolume = aud1.volume;
        // Fully 3D source with no Doppler shift, fading logarithmically between 1 and 200 units.
        aud1.spatialize = true;
        aud1.spatialBlend = 1;
        aud1.dopplerLevel = 0;
        aud1.rolloffMode = AudioRolloffMode.Logarithmic;
        aud1.minDistance = 1;
        aud1.maxDistance = 200;
        aud1.reverbZoneMix = 1;

        if (!gameObject.TryGetComponent<AudioEchoFilter>(out dubber))
        {
            dubber = gameObject.AddComponent<AudioEchoFilter>();
        }

        // Echo filter is configured with random delay, decay and wet mix but left disabled.
        dubber.enabled = false;
        dubber.delay = Random.Range(10, 5000);
        dubber.decayRatio = Random.Range(0f, 0.75f);
        dubber.dryMix = 1;
        dubber.wetMix = Random.Range(0f, 0.75f);

        myMeshRenderer = GetComponent<MeshRenderer>();
        myMeshRenderer.enabled = true;

        myRenderer = GetComponent<Renderer>();

        // Each sphere gets a fixed hue at full saturation and value; sphere9 uses half saturation.
        if (this.name.IndexOf("sphere1") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0, 0, 1, 1, 1, 1, 1, 1);
        }

        if (this.name.IndexOf("sphere2") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.08f, 0.08f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere3") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.15f, 0.15f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere4") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.19f, 0.19f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere5") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.37f, 0.37f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere6") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.5f, 0.5f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere7") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.666f, 0.666f, 1, 1, 1, 1, 1, 1);
        }


        if (this.name.IndexOf("sphere8") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0.8f, 0.8f, 1, 1, 1, 1, 1, 1);
        }

        if (this.name.IndexOf("sphere9") != -1)
        {
            myRenderer.material.color = Random.ColorHSV(0, 0, 0.5f, 0.5f, 1, 1, 1, 1);
        }

        thisColor = myRenderer.material.color;
    }

    public void tickTock()
    {
        // Called once a second by InvokeRepeating; plays when the counter reaches this cycle's
        // random second.
        seconds++;

        if (seconds == automaticPlaySeconds)
        {
            playAutomatically();
        }

        // Starts a new 660-second cycle with a fresh random play second.
        if (seconds >= 660)
        {
            seconds = 0;
            automaticPlaySeconds = Random.Range(0, 660);
        }
    }

    void playAutomatically()
    {
        // Skips the play if one is already marked running or the source is still sounding.
        if (!triggerSwitch && !aud1.isPlaying)
        {
            triggerSwitch = true;

            // One to four round trips per play.
            loopBackAndForthCount = Random.Range(1, 5);
            loopBandFCounting = 0;
            // Each play starts at the sphere's own volume; the round trips of the last one lowered it.
            aud1.volume = thisVolume;

            float hval;
            float sval;
            float vval;

            // Keeps hue and saturation but sets value and alpha to 0, so the sphere goes dark
            // while sounding; this differs from thisColor, which is how Update detects the end of
            // a play.
            Color.RGBToHSV(thisColor, out hval, out sval, out vval);
            Color temp = Color.HSVToRGB(hval, sval, 0);
            temp.a = 0;
            myRenderer.material.color = temp;

            aud1.Play();
            Debug.Log(this.name + "sound: " + aud1.clip + ", pitch: " + aud1.pitch + ", colour: " + myRenderer.material.color);
        }
    }

    void Update()
    {
        // After playback ends, restores the resting colour once and re-arms playAutomatically.
        if (!aud1.isPlaying && myRenderer.material.color != thisColor)
        {
            myRenderer.material.color = thisColor;
            triggerSwitch = false;
        }

        if (aud1.isPlaying)
        {
            if (playDirection == "forward")
            {
                // Once the round-trip quota is used up, the forward pass is no longer turned and
                // plays on to the end.
                if (aud1.timeSamples >= clipLength && loopBandFCounting < loopBackAndForthCount)
                {
                    playBackwards(aud1.timeSamples, aud1.pitch);
                }
            }

            if (playDirection == "backward")
            {
                // Backward passes always turn forward at the start mark; only the forward turn is
                // limited by the count.
                if (aud1.timeSamples <= clipLengthStart)
                {
                    playForwards(aud1.timeSamples, aud1.pitch);
                }
            }
        }
    }

    void playBackwards(int position, float pitch)
    {
        // Stops and resumes at the same sample so playback continues from where it turned; the
        // negative pitch plays the clip in reverse.
        aud1.Stop();
        aud1.timeSamples = position;
        aud1.pitch = -pitch;
        aud1.Play();
        playDirection = "backward";
    }

    void playForwards(int position, float pitch)
    {
        aud1.Stop();
        aud1.timeSamples = position;
        // The pitch passed in is already negative, so negating it again resumes forward playback
        // at the same speed.
        aud1.pitch = -pitch;
        aud1.volume = aud1.volume - 0.01f;
        playDirection = "forward";
        loopBandFCounting++;

        // If the volume has dropped below 0.01, the count is set to its limit so the next forward
        // pass runs to the end without turning.
        if (aud1.volume < 0.01f)
        {
            loopBandFCounting = loopBackAndForthCount;
        }


        aud1.Play();
    }
}
