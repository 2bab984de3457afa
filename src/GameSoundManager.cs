using UnityEngine;

/// <summary>
/// Loops the menu music whenever the game is not in GAMEPLAY, and stays silent during play or with
/// sound off.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
	private AudioSource gameAudio;
	// Use this for initialization
	void Start ()
	{
		// Needs an object tagged "Games" carrying GameSoundResR, or this throws at start.
		GameR.gameSoundRes = GameObject.FindGameObjectWithTag ("Games").GetComponent<GameSoundResR> ();
		gameAudio = gameObject.AddComponent<AudioSource> ();
		gameAudio.loop = true;
		gameAudio.playOnAwake = false;
		gameAudio.volume = 1;
		gameAudio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameR.gameState != GameState.GAMEPLAY) {
			if (GameR.bSound) {
				// Restarts when the clip differs or playback stopped, so returning from play
				// resumes the menu music.
				if (gameAudio.clip != GameR.gameSoundRes.menuSound || gameAudio.isPlaying == false) {
					gameAudio.clip = GameR.gameSoundRes.menuSound;
					gameAudio.Play ();
				}
			} else {
				if (gameAudio.isPlaying) {
					gameAudio.Stop ();
				}
			}
		} else {
			if (gameAudio.isPlaying) {
				gameAudio.Stop ();
			}
		}
	}
}
