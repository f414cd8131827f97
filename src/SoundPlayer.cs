/*
 * Configures the linked audio source once in Awake, then PlaySound restarts that clip from its
 * beginning on each call.
 */
using UnityEngine;
[System.Serializable]
public class SoundPlayer : MonoBehaviour
{
    public AudioClip mySound;
    public AudioSource myAudioSource;
    public float myPitch;
    public float myVolume;
    public virtual void Awake()
    {
        myAudioSource.clip = mySound;
        // A zero pitch or volume counts as unset and becomes 1.
        if (myPitch == 0)
        {
            myPitch = 1;
        }
        if (myVolume == 0)
        {
            myVolume = 1;
        }
        myAudioSource.pitch = myPitch;
        myAudioSource.volume = myVolume;
    }
    public virtual void PlaySound()
    {
        myAudioSource.Stop();
        myAudioSource.Play();
    }
}
