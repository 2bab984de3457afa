/*
 * Base for sample behaviours. Awake caches the required SampleUI, and Start writes the subclass's
 * GetHelpText into it, so overrides of Awake must call the base version first.
 */
using UnityEngine;

// Base classs
[RequireComponent(typeof(SampleUI))]
public class SampleBase : MonoBehaviour
{
	private SampleUI ui;
	//
	// Methods
	//
	protected virtual string GetHelpText()
	{
		return string.Empty;
	}

	public static Vector3 GetWorldPos(Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		// Hits the z = 0 plane: an origin at z -10 moving +1 in z gives distance 10.
		return ray.GetPoint(-ray.origin.z / ray.direction.z);
	}

	public SampleUI UI
	{
		get
		{
			return ui;
		}
	}

	// Find/root components
	protected virtual void Awake()
	{
		ui = GetComponent<SampleUI>();
	}

	protected virtual void Start()
	{
		ui.helpText = GetHelpText();
	}
}
