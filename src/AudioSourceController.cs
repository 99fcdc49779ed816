/*
 * Plays a single clip from a positioned 3D AudioSource and raises a Deposed flag once the clip's
 * length has elapsed, using a delayed callback from the Timing library.
 */
using UnityEngine;
using MovementEffects;

public class AudioSourceController : MonoBehaviour
{
    private bool _deposed = false;
    private AudioSource _audioSource;

    public bool Deposed { get { return _deposed; } }

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
        _audioSource.loop = false;
        _audioSource.spatialBlend = 1f;
        _audioSource.rolloffMode = AudioRolloffMode.Logarithmic;
    }

    public void PlayClip( AudioClip audioClip, Vector3 position, float spatialBlend, float volumn = 1.0f)
    {
        _audioSource.clip = audioClip;
        _audioSource.volume = volumn;
        _audioSource.spatialBlend = spatialBlend;
        float length = audioClip.length;
        this.transform.position = position;
        _deposed = false;
        // The delay is the clip length in seconds: a 2.5 s clip sets Deposed 2.5 s later. Each
        // call schedules its own callback.
        Timing.CallDelayed(length, () =>
        {
            _deposed = true;
        });
        _audioSource.Play();
    }
}
