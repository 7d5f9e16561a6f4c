/*
 * Moves a rock each frame while check is set, scaled by the game speed; kind 4 moves along local
 * Y, every other kind toward negative local Z.
 */
using UnityEngine;

public class RockMove : MonoBehaviour {
	public RockInfo Rock;
	public GameObject rockTrans;
	public float fSpeed;
	private bool check;
	public GameSpeed speedManager;

	public bool getCheck()
	{
		return check;
	}
	public void setCheck(bool x)
	{
		check = x;
	}

	// Use this for initialization
	void Start () 
	{
		check = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if(check)
		{
			if(Rock.getKind () == 4)
			{
				this.transform.Translate(0,Rock.getSpeed () * Time.deltaTime * speedManager.getGameSpeed (),0);
			}
			else
			{
				this.transform.Translate(0,0,-Rock.getSpeed () * Time.deltaTime * speedManager.getGameSpeed ());
			}
		}
		// Checked even when check is off; clearing the mark frees the slot for RockJen, and
		// rockTrans is parked at z -500.
		if(transform.position.z <= -550)
		{
			check = false;
			Rock.setMark(false);
			rockTrans.transform.position = new Vector3(0,0,-500);
		}
	}
}
