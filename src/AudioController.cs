using UnityEngine;

/// <summary>
/// Plays the menus' sounds by name, such as "ButtonClick" and "RejectBuy".
/// </summary>
public class AudioController : MonoBehaviour
{
    public AudioClip[] Sounds;

    private AudioSource _audioSource;

    void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        foreach (AudioClip sound in Sounds)
        {
            if (sound.name == name)
            {
                _audioSource.PlayOneShot(sound);
            }
        }
    }
}
