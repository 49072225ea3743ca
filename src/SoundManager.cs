/*
 * Keeps one persistent object that plays clips through a growing pool of AudioSource components
 * and reuses any source that has stopped. The first instance's Awake must run before any static
 * call, because it creates the pool and sets instance. Later duplicates destroy themselves. The
 * background source is tracked separately, and starting a new one fades the old one out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : MonoBehaviour {
	static SoundManager instance;

	static List<AudioSource> sources;
	static AudioSource background;

	public float fadeSpeed = 1f;

	void Awake()
	{
		if(instance == null)
		{
			sources = new List<AudioSource>();
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public static AudioSource Play(AudioClip clip, float volume = 1f, bool loop = false, AudioMixerGroup output = null)
	{
		AudioSource source = GetSource();
		source.clip = clip;
		source.volume = volume;
		source.loop = loop;
		source.outputAudioMixerGroup = output;
		source.Play();
		return source;
	}

	public static AudioSource PlayInBackground(AudioClip clip, float volume = 1f, bool loop = false, AudioMixerGroup output = null)
	{
		// On the first call background is null, so FadeOut ends at once. With fadeSpeed 1, a track
		// at volume 1 fades out in about one second.
		instance.StartCoroutine(instance.FadeOut(background));
		background = Play(clip, volume, loop, output);
		return background;
	}

	public static AudioSource PlayRandom(AudioClip[] clips, float volume = 1f, bool loop = false, AudioMixerGroup output = null)
	{
		AudioClip clip = clips[Random.Range(0, clips.Length)];
		return Play(clip, volume, loop, output);
	}

	static AudioSource GetSource()
	{
		// A source stops only when its fade finishes, so it is not reused mid-fade. Play then
		// resets its volume.
		foreach(AudioSource source in sources)
		{
			if(!source.isPlaying)
			{
				return source;
			}
		}

		AudioSource newSource = CreateSource();
		sources.Add(newSource);
		return newSource;
	}

	static AudioSource CreateSource()
	{
		return instance.gameObject.AddComponent<AudioSource>();
	}

	IEnumerator FadeOut(AudioSource source)
	{
		if(source == null) yield break;

		while(source.volume > 0)
		{
			source.volume -= fadeSpeed * Time.deltaTime;
			yield return null;
		}
		source.Stop();
	}
}
