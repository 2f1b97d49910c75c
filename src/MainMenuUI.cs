using UnityEngine;

/// <summary>
/// Main menu sounds: every menu button plays the click through PlaySound.
/// </summary>
public class MainMenuUI : MonoBehaviour
{
    public AudioClip buttonClick;

    public void PlaySound()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonClick);
    }
}
