using UnityEngine;

/// <summary>
/// Plays the interface's sounds through the AudioSource of the SfxPlayer object.
/// </summary>
public class UISfxController : MonoBehaviour
{
    public AudioClip tap;
    public AudioClip panelMove;

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayTap() { source.PlayOneShot(tap); }
    public void PlayPanelMove() { source.PlayOneShot(panelMove); }
}
