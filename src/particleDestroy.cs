using UnityEngine;

public class particleDestroy : MonoBehaviour {

    public float finterval = 2000;
    float fTimer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	    // Removes the object once finterval milliseconds have passed, 2000 by default.
	    if(fTimer >= finterval)
        {
            Destroy(gameObject);
            fTimer = 0;
        }

        fTimer += Time.deltaTime * 1000;
    }
}
