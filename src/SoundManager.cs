using UnityEngine;

/// <summary>
/// Plays the button click, the horn and the working-tool sound.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioSource clickSound;
	public AudioSource hornAudio;
	public AudioSource toolSound;

	public void playClickSound()
	{
		clickSound.Play ();
	}
	public void hornSound()
	{
		hornAudio.Play ();
	}
	public void playCollision()
	{
		toolSound.Play ();
	}
	public void StopCollisionSound()
	{
		toolSound.Stop ();
	}
}
