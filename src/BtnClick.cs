using UnityEngine;

/// <summary>
/// On each results button, ahead of its UIButton: remembers which button was clicked for
/// OverUI.ResponseQOverBtn.
/// </summary>
public class BtnClick : MonoBehaviour
{
	public static string btnname;

	void OnClick ()
	{
		btnname = gameObject.name;
	}
}
