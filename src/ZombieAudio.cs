/*
 * Starts or stops the first AudioSource in sounds whose clip name matches; if no clip matches, the
 * call throws.
 */
using UnityEngine;

public class ZombieAudio : MonoBehaviour {

    public AudioSource[] sounds;

    public void Play(string sound)
    {
        System.Array.Find(sounds, s => s.clip.name == sound).Play();
    }

    public void Stop(string sound)
    {
        System.Array.Find(sounds, s => s.clip.name == sound).Stop();
    }
}
