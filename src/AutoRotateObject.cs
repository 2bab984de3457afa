/*
 * Loops the idle1 animation and spins the object about its own up axis at a slightly randomized
 * speed; each click pauses or resumes the spin, and every resume reverses its direction.
 */
using UnityEngine;

public class AutoRotateObject : MonoBehaviour {
    bool rotating;
    public int dir=1;
    private float speed = 50;
    // Use this for initialization
    void Start () {
        this.GetComponent<Animation>().GetClip("idle1").wrapMode=WrapMode.Loop;
        this.GetComponent<Animation>().Play("idle1");
        
        // The speed ends up between 40 and 60 degrees per second.
        speed += Random.Range(-10.0f,10.0f);
        rotating=true;
    }
	
	// Update is called once per frame
	void Update () {
        if (rotating)
        {
            transform.Rotate(Vector3.up*speed* Time.deltaTime * dir) ;
        }       
    }
    private void OnMouseDown()
    {
        rotating = !rotating;
        if (rotating)
        {
            dir = (dir >= 0 ? -1 : 1);
        }
      
    }
}
