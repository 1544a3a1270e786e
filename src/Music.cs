/*
 * Plays background music and sound effects from two AudioSources. The music source is on this
 * object and the effect source is on its first child. Awake makes this instance reachable through
 * m_instance. Start reads both volumes from PlayerPrefs keys and sets the music to loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class Music : MonoBehaviour
{
    public static Music m_instance;
    public AudioSource m_this;
    public AudioSource m_export;
    public AudioClip export;
    public AudioClip zs;
    public List<AudioClip> musicClip = new List<AudioClip>();

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        m_this = GetComponent<AudioSource>();
        // GetFloat returns 0 when the key was never saved, so music is silent until a volume is
        // stored.
        m_this.volume = PlayerPrefs.GetFloat(AppStart.YY);
        m_export = transform.GetChild(0).GetComponent<AudioSource>();
        m_export.volume = PlayerPrefs.GetFloat(AppStart.YX);
        m_this.loop = true;
    }

    public void PlayMusic()
    {
        // Picks a random clip. The list must not be empty.
        AudioClip ac = musicClip[Random.Range(0, musicClip.Count)];
        m_this.clip = ac;
        m_this.Play();
    }

    public void StopMusic()
    {
        // Pause and UnPause keep the play position, so ResumeMusic carries on from where it
        // stopped.
        m_this.Pause();
    }

    public void ResumeMusic()
    {
        m_this.UnPause();
    }

    public void PlayExport()
    {
        // PlayOneShot plays over sounds already playing on the effect source.
        m_export.PlayOneShot(export);
    }
    public void PlayZS()
    {
        m_export.PlayOneShot(zs);
    }
}
