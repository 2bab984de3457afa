using UnityEngine;

/// <summary>
/// The menu's clips, on the object tagged "Games": the music that GameSoundManager loops and the
/// button, buy and equip sounds.
/// </summary>
public class GameSoundResR : MonoBehaviour
{
	public static GameSoundResR gameSoundRes;
	public AudioClip menuSound;
	public AudioClip buttonClick;
	public AudioClip buyBullet;
	public AudioClip equip;
	private AudioSource audioSource;

	void Awake ()
	{
		gameSoundRes = this;
		audioSource = gameObject.AddComponent<AudioSource> ();
	}

	public void ButtonClick ()
	{
		Play (buttonClick);
	}

	public void PlayBuyBullet ()
	{
		Play (buyBullet);
	}

	public void PlayEquip ()
	{
		Play (equip);
	}

	private void Play (AudioClip clip)
	{
		if (GameR.bSound) {
			audioSource.PlayOneShot (clip);
		}
	}
}
