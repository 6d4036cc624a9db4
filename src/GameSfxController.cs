/*
 * Plays the match's sounds as one-shots through the AudioSource on the same object, one method per
 * assigned clip. PlayOneShot lets a new sound overlap any already playing.
 */
using UnityEngine;

/// <summary>
/// Plays the match's sounds through the AudioSource of the SfxPlayer object.
/// </summary>
public class GameSfxController : MonoBehaviour
{
    public AudioClip shoot;
    public AudioClip explosion;
    public AudioClip bigExplosion;
    public AudioClip turn;
    public AudioClip endTurn;
    public AudioClip winner;

    private AudioSource source;

    /// <summary>
    /// Caches the AudioSource once. It must already be on the object when this component wakes, or
    /// source stays null.
    /// </summary>
    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayShoot() { source.PlayOneShot(shoot); }
    public void PlayExplosion() { source.PlayOneShot(explosion); }
    public void PlayBigExplosion() { source.PlayOneShot(bigExplosion); }
    public void PlayTurn() { source.PlayOneShot(turn); }
    public void PlayEndTurn() { source.PlayOneShot(endTurn); }
    public void PlayWinner() { source.PlayOneShot(winner); }
}
