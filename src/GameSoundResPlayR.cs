using UnityEngine;

/// <summary>
/// The play scene's clips: the ambient ones that GameSoundManagerPlay draws from, and the win and
/// lose sounds.
/// </summary>
public class GameSoundResPlayR : MonoBehaviour
{
	public AudioClip[] surroundings2;
	public AudioClip win;
	public AudioClip lose;
	private AudioSource audioSource;

	void Awake ()
	{
		GamePlayR.gameSoundResPlay = this;
		audioSource = gameObject.AddComponent<AudioSource> ();
	}

	public void PlayWin ()
	{
		if (GameR.bSound) {
			audioSource.PlayOneShot (win);
		}
	}

	public void PlayLost ()
	{
		if (GameR.bSound) {
			audioSource.PlayOneShot (lose);
		}
	}
}
