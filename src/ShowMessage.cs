using UnityEngine;

/// <summary>
/// A short message that hides itself two seconds later.
/// </summary>
public class ShowMessage : MonoBehaviour
{
	public static ShowMessage msg;
	public UILabel label;
	private float hideTime;

	void Awake ()
	{
		msg = this;
		label.gameObject.SetActive (false);
	}

	public void showMsg (string text)
	{
		label.text = text;
		label.gameObject.SetActive (true);
		hideTime = Time.time + 2f;
		Invoke ("HideMsg", 2f);
	}

	private void HideMsg ()
	{
		if (Time.time >= hideTime) {
			label.gameObject.SetActive (false);
		}
	}
}
