/*
 * Plays effects by name through one AudioSource, made on demand, and caches clips loaded from
 * Resources/Sound. PreLoadAudioData fills the cache for the five listed names; any other name
 * loads on its first PlayEffect.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 효과음: Resources/Sound 의 클립을 한 AudioSource 로 낸다
/// </summary>
public class SoundManager
{
    static readonly string[] EFFECT_NAMES = { "line", "bomb", "lightning", "tm", "5m" };

    public Dictionary<string, AudioClip> m_Clips = new Dictionary<string, AudioClip>();
    public AudioSource m_Audio;

    public void PreLoadAudioData()
    {
        for (int i = 0; i < EFFECT_NAMES.Length; i++)
        {
            m_Clips[EFFECT_NAMES[i]] = Resources.Load<AudioClip>("Sound/" + EFFECT_NAMES[i]);
        }
    }

    public void PlayEffect(string name)
    {
        PlayEffect(name, false, 1f);
    }

    public void PlayEffect(string name, bool loop, float volume)
    {
        AudioClip clip;
        // An uncached name is loaded once and cached, even when Resources.Load finds nothing and
        // gives null.
        if (!m_Clips.TryGetValue(name, out clip))
        {
            clip = Resources.Load<AudioClip>("Sound/" + name);
            m_Clips[name] = clip;
        }
        // 장면이 새로 만들어지면 소리 오브젝트도 다시 만든다
        if (m_Audio == null)
            m_Audio = new GameObject("SoundManager").AddComponent<AudioSource>();

        // Looping replaces the source's current clip; one-shots layer over it.
        if (loop)
        {
            m_Audio.clip = clip;
            m_Audio.loop = true;
            m_Audio.volume = volume;
            m_Audio.Play();
        }
        else
        {
            m_Audio.PlayOneShot(clip, volume);
        }
    }
}
