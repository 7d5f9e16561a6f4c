using UnityEngine;

public class CloudMove : MonoBehaviour
{
    public float fSpeed;
    GameObject UL;
    // Use this for initialization
    void Start()
    {
        UL = GameObject.Find("Obj_SceneManager");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // While the gauge is full, clouds move ten times faster, giving a sense of speed.
        if (UL.GetComponent<Ultimate>().gage < 1.0f) fSpeed = 200f;
        else fSpeed = 2000f;

        transform.Translate(0.0f, 0.0f, -fSpeed * Time.deltaTime);

        //지움
        if (transform.position.z <= -20)
        {
            Destroy(gameObject);
        }
    }
}
