/*
 * Holds the sound flag and the look sensitivity. initSetting reads both from stored preferences,
 * with defaults of sound on and 0.35, and saveSetting writes them back under the same keys and
 * flushes.
 */
using PreviewLabs;
public class SettingR {
	public const string SettingRSound = "S.sound";
	public const string SettingRSensitivity = "S.sensitivity";
	public bool sound;
	public float sensitivityValue;
	
	public SettingR ()
	{

	}
	public bool isSound(){
		return sound;
	}
	public void setSound(bool sound){
		this.sound = sound;
	}
	public float getSensitivityValue(){
		return this.sensitivityValue;
	}
	public void setSensitivityValue(float sensitivityValue){
		this.sensitivityValue = sensitivityValue;
	}
	public void saveSetting(){
		PlayerPrefs.SetBool (SettingRSound, this.sound);
		PlayerPrefs.SetFloat (SettingRSensitivity, this.sensitivityValue);
		PlayerPrefs.Flush ();
	}
	public void initSetting(){
		// These defaults apply only when a key has never been saved.
		this.sound = PlayerPrefs.GetBool (SettingRSound, true);
		this.sensitivityValue = PlayerPrefs.GetFloat (SettingRSensitivity, 0.35f);
	}

}
