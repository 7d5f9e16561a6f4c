/*
 * Moves a bullet along a normalized direction every physics step and destroys it once its elapsed
 * time reaches fDuration; SetDirection sets that direction and restarts the clock.
 */
using UnityEngine;

public class AttackBullet : MonoBehaviour {
	public float fBulletSpeed;
	private Vector3 v3Direction;
	public float fDuration;
	private float fPassedTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		fPassedTime += Time.fixedDeltaTime * 1000;
		
		if(fPassedTime >= fDuration)
		{
			GameObject.Destroy(this.gameObject);
		}
		this.gameObject.transform.localPosition += v3Direction * fBulletSpeed * Time.fixedDeltaTime;
	}

	public void SetDirection(float x, float y, float z)
	{
		float distance;

		// Normalizing turns, for example, (3, 4, 0) into (0.6, 0.8, 0), so only fBulletSpeed sets
		// units per second.
		distance = Mathf.Sqrt(x * x + y * y + z * z);
		v3Direction.x = x / distance;
		v3Direction.y = y / distance;
		v3Direction.z = z / distance;
		fPassedTime = 0f;
	}
}
