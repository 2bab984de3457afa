using UnityEngine;

public class AdjustMinMap : MonoBehaviour {
	
	public RectTransform rect;

	// Use this for initialization
	void Awake () {
		// Sized from height only against a 480 px base, so 960 px gives a 300x300 map; x is
		// unused.
		float x = Screen.width / 800f;
		float y = Screen.height / 480f;
		rect.anchoredPosition = new Vector2 (150 * y, -25 * y);
		rect.sizeDelta = new Vector2 (150 * y, 150 * y);
	}	

	// Update is called once per frame
	void Update () {
	
	}
}
