// Replacement for the FingerGestures sample UI that SampleBase requires: it only holds the help text.
using UnityEngine;

public class SampleUI : MonoBehaviour
{
	public string helpText = "";
}
