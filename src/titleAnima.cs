/*
 * Cycles a RawImage through t1, t2, t3 and t4 as a millisecond counter passes f_1, f_2 and f_3,
 * restarting at f_4.
 */
using UnityEngine;
using UnityEngine.UI;

public class titleAnima : MonoBehaviour {
	public Texture t4;
	public Texture t3;
	public Texture t2;
	public Texture t1;
	public float fTime;
	
	public float f_1 = 100;
	public float f_2 = 250;
	public float f_3 = 450;
	public float f_4 = 750;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// At f_4 the counter only resets, so that step keeps t4 before t1 returns.
		if(fTime >= f_4)
		{
			fTime = 0;
		}
		else if(fTime >= f_3)
		{
			GetComponent<RawImage>().texture = t4;
		}
		else if(fTime >= f_2)
		{
			GetComponent<RawImage>().texture = t3;
		}
		else if(fTime >= f_1)
		{
			GetComponent<RawImage>().texture = t2;
		}
		else
		{
			GetComponent<RawImage>().texture = t1;
		}
		fTime += Time.fixedDeltaTime * 1000;
	}
}
