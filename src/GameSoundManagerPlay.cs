using UnityEngine;

/// <summary>
/// Plays random ambient clips back to back during GAMEPLAY only.
/// </summary>
public class GameSoundManagerPlay : MonoBehaviour
{
	private AudioSource gameAudio;
	int sRandow = -1;
	// Use this for initialization
	void Start ()
	{
		gameAudio = gameObject.AddComponent<AudioSource> ();
		gameAudio.loop = false;
		gameAudio.playOnAwake = false;
		gameAudio.volume = 1;
		gameAudio.rolloffMode = AudioRolloffMode.Linear;
		// Min and max distance are both 0 with linear rolloff.
		gameAudio.minDistance = 0;
		gameAudio.maxDistance = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both sound branches stop here, so outside GAMEPLAY this source is always silent.
		if (GameR.gameState != GameState.GAMEPLAY) {
			if (GameR.bSound) {
				if (gameAudio.isPlaying) {
					gameAudio.Stop ();
				}
			} else {
				if (gameAudio.isPlaying) {
					gameAudio.Stop ();
				}
			}

		} else {
			if (GameR.bSound) {
				if (gameAudio.isPlaying == false) {
					// Non-looping, so a new random clip is chosen each time one ends; an empty
					// surroundings2 array would throw.
					gameAudio.clip = GamePlayR.gameSoundResPlay.surroundings2 [UnityEngine.Random.Range (0, GamePlayR.gameSoundResPlay.surroundings2.Length)];
					gameAudio.Play ();
				}
			} else {
				if (gameAudio.isPlaying) {
					gameAudio.Stop ();
				}
			}
		}
	}
}
