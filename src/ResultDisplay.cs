using UnityEngine;

/// <summary>
/// The result banner shown in play before the results panel.
/// </summary>
public class ResultDisplay : MonoBehaviour
{
	public static ResultDisplay qdt;
	public GameObject resultPanel;
	public UILabel resultLabel;

	void Awake ()
	{
		qdt = this;
	}

	public void ShowResult (bool bShow, bool bWin)
	{
		resultPanel.SetActive (bShow);
		resultLabel.text = bWin ? "胜利" : "失败";
	}
}
