using UnityEngine;

/// <summary>
/// Plays the button click and the menu music, each through its own AudioSource.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource ref_ClickSound;
	public AudioSource ref_BackgroundMusic;

	public void _BtnSound()
	{
		ref_ClickSound.Play();
	}

	public void Play_backGroundMusic()
	{
		ref_BackgroundMusic.Play();
	}
}
