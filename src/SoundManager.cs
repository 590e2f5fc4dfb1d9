using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays sounds by name, each from its own source (a child named after the sound) made when the
/// sound is first played. Made on first use, outside the menu scene, so sounds go on after Play.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public float globalVolume = 1f;

    private Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SoundManager").AddComponent<SoundManager>();
            }
            return instance;
        }
    }

    public void Play(string name)
    {
        Play(name, false);
    }

    public void Play(string name, bool loop)
    {
        AudioSource source = GetSource(name);

        if (source == null)
        {
            GameObject obj = new GameObject(name);
            obj.transform.parent = transform;
            source = obj.AddComponent<AudioSource>();
            source.clip = ObjectManager.LoadResource("Sounds/", name) as AudioClip;
            sources[name] = source;
        }

        source.loop = loop;
        source.volume = globalVolume;
        source.Play();
    }

    public void Stop(string name)
    {
        AudioSource source = GetSource(name);

        if (source != null)
        {
            source.Stop();
        }
    }

    /// <summary>
    /// Lowers the volume by speed each frame, then stops the sound.
    /// </summary>
    public void FadeOut(string name, float speed)
    {
        AudioSource source = GetSource(name);

        if (source != null)
        {
            StartCoroutine(Fade(source, speed));
        }
    }

    private IEnumerator Fade(AudioSource source, float speed)
    {
        while (source.volume > 0f)
        {
            source.volume -= speed;
            yield return null;
        }

        source.Stop();
    }

    /// <summary>
    /// Null until the sound was first played.
    /// </summary>
    public AudioSource GetSource(string name)
    {
        AudioSource source;
        sources.TryGetValue(name, out source);
        return source;
    }

    public void MuteAll()
    {
        SetVolume(0f);
    }

    public void UnMuteAll()
    {
        SetVolume(1f);
    }

    private void SetVolume(float volume)
    {
        globalVolume = volume;

        foreach (AudioSource source in sources.Values)
        {
            source.volume = volume;
        }
    }
}
