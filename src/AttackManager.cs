/*
 * Fires the player's bullets on a fixed timer, aimed along the ray through the centre of the main
 * camera's view. Each physics step adds the elapsed milliseconds to a counter. When the counter
 * reaches fDuration, it resets and a volley spawns. The volley has 1 to 4 bullets, set by
 * scptPlayerInfo.iPlayer_bullet, spread along world x. Each bullet is placed fBulletDistance along
 * the ray from goCamera, shifted by the negated scptUIManager.v3CameraOffset, given the ray
 * direction and parented under goBulletPck. Any other bullet count fires nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackManager : MonoBehaviour
{
	public GameObject goPlayer;
	public GameObject goCamera;
	public GameObject goBullet;

	public GameObject goBulletPck;
	public UIManager scptUIManager;

	/// <summary>
	/// Distance along the aim ray from goCamera's position at which bullets appear.
	/// </summary>
	public float fBulletDistance;
	
	/// <summary>
	/// Firing interval in milliseconds, because fPassedTime accumulates fixedDeltaTime*1000; with a
	/// 0.02 s fixed step and fDuration 200, a volley fires every 10 steps.
	/// </summary>
	public float fDuration;
	/// <summary>
	/// Milliseconds accumulated since the last volley.
	/// </summary>
	private float fPassedTime;
  
	public PlayerInfo scptPlayerInfo;

	void Start () {
		
	}

	void FixedUpdate () {
		// Uses the fixed timestep, so the fire rate follows physics steps rather than rendered
		// frames.
		fPassedTime += Time.fixedDeltaTime*1000;

		if (fPassedTime >= fDuration) {
			// Resetting to zero instead of subtracting fDuration drops any overshoot, so the real
			// interval rounds up to a whole number of fixed steps.
			fPassedTime = 0;
			//Shoot

			//Find screen center
			Vector3 centerViewport = new Vector3(0.5f, 0.5f, 0);

			// The ray comes from Camera.main, while the spawn origin comes from goCamera; only the
			// ray's direction is used for aiming.
			Ray ray = Camera.main.ViewportPointToRay(centerViewport);

			if (scptPlayerInfo.iPlayer_bullet == 1) {
				// Spawn point is goCamera position plus direction times fBulletDistance minus the
				// UI camera offset; e.g. with camera at (0,0,0), direction (0,0,1), distance 5 and
				// offset (0,1,0), the bullet appears at (0,-1,5).
				Vector3 bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				// Every bullet spawns with the same fixed 90° x rotation, whatever the aim.
				GameObject cloned = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				// Groups spawned bullets under one parent object.
				cloned.transform.parent = goBulletPck.transform;
		
			}
			
			// Two bullets at x offsets -2 and +2, with none on the centre line.
			if (scptPlayerInfo.iPlayer_bullet == 2) {
				Vector3 bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x - 2f;
				GameObject cloned = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x + 2f;
				GameObject cloned2 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned2.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned2.transform.parent = goBulletPck.transform;
				
			}
			
			// Three bullets at x offsets -4, 0 and +4.
			if (scptPlayerInfo.iPlayer_bullet == 3) {
				Vector3 bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x - 4f;
				GameObject cloned = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				GameObject cloned2 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned2.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned2.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x + 4f;
				GameObject cloned3 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned3.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned3.transform.parent = goBulletPck.transform;
				
			}
			
			// Four bullets at x offsets -6, -2, +2 and +6, spaced 4 units apart and centred on the
			// aim point.
			if (scptPlayerInfo.iPlayer_bullet == 4) {
				Vector3 bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x - 6f;
				GameObject cloned = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x - 2f;
				GameObject cloned2 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned2.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned2.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x + 2f;
				GameObject cloned3 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned3.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned3.transform.parent = goBulletPck.transform;
				
				bulletLocation = goCamera.transform.position + (ray.direction * fBulletDistance) + (-scptUIManager.v3CameraOffset);
				bulletLocation.x = bulletLocation.x + 6f;
				GameObject cloned4 = (GameObject)Instantiate (goBullet, bulletLocation, Quaternion.Euler (90, 0, 0));
				cloned4.GetComponent<AttackBullet> ().SetDirection (ray.direction.x, ray.direction.y, ray.direction.z);
				cloned4.transform.parent = goBulletPck.transform;
				
			}
			
		}

	}
}
