using UnityEngine;

public class magneticMove : MonoBehaviour {

    public PlayerInfo scptPlayerInfo;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void FixedUpdate () {
        // The magnet check is empty, so this component has no effect.
        if (scptPlayerInfo.magnetic_time > 0.0f)
        {

        }
    }
}
