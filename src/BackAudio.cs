/*
 * Plays background music through the AudioSource on this object. Start loads two clips and starts
 * the first. ChangeBackMusic swaps clips while the volume is dipped.
 */
using UnityEngine;
using DG.Tweening;

public class BackAudio : MonoBehaviour
{
    public AudioClip[] backClips;
    private AudioSource myAudioSource;
    private float audioTime = 1.0f;
    // Use this for initialization
    void Start ()
    {
        CSharpSingleton<JumpController>.GetInstance.myBackAudio = this;
        myAudioSource = GetComponent<AudioSource>();
        // Any clips assigned in the Inspector are replaced, so ChangeBackMusic accepts only index
        // 0 or 1.
        backClips = new AudioClip[2];
        backClips[0] = Resources.Load<AudioClip>("Music/BGM1");
        backClips[1] = Resources.Load<AudioClip>("Music/BGM2");

        myAudioSource.clip = backClips[0];
        myAudioSource.Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangeBackMusic(int _index)
    {
        Sequence _mySequence = DOTween.Sequence();
        _mySequence.Append(DOTween.To(() => { return myAudioSource.volume; }, (float v) => { myAudioSource.volume = v; }, 0.1f, audioTime));
        _mySequence.Append(DOTween.To(() => { return myAudioSource.volume; }, (float v) => { myAudioSource.volume = v; }, 1f, audioTime * 2));
        // Fires at audioTime (1 s), as the volume reaches 0.1. The new clip starts quiet and then
        // rises to full volume over 2 s.
        _mySequence.InsertCallback(audioTime, () =>
           {
               myAudioSource.clip = backClips[_index];
               myAudioSource.Play();
           });
    }
    public void SetMute(bool _mute)
    {
        myAudioSource.mute = _mute;
    }
}
