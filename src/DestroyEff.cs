using UnityEngine;

public class DestroyEff : MonoBehaviour {

    float timer;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // This timer counts seconds, unlike the millisecond timers elsewhere; the object is
        // destroyed after one second.
        timer += Time.deltaTime;

        if (timer >= 1)
        {
            Destroy(this.gameObject);
        }
	}
}
