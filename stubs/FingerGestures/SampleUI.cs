// Replacement for the FingerGestures sample UI that SampleBase requires: it holds the help text.
using UnityEngine;

public class SampleUI : MonoBehaviour
{
	public string helpText = "";
}
