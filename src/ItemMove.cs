/*
 * Moves a spawned item along -z at fSpeed per second; while the player's magnetic timer runs, it
 * is instead pulled straight at PlayerObj at five times that speed, and it is destroyed once z
 * reaches lastZ.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour
{
    GameObject PlayerObj;
    PlayerInfo scptPlayerInfo;
    public float fSpeed = 200;
    public int lastZ = -10;

    // Use this for initialization
    void Start()
    {
        PlayerObj = GameObject.Find("PlayerObj");
        scptPlayerInfo = GameObject.Find("Obj_Player").GetComponent<PlayerInfo>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (scptPlayerInfo.magnetic_time > 0.0f) //자석효과
        {
            //아이템 움직이기
            Vector3 playerPosition = PlayerObj.transform.position;
            Vector3 itemPosition = this.transform.position;

            Vector3 dir = playerPosition - itemPosition;
            float distance = dir.magnitude;
            // The unit direction is scaled by fSpeed * deltaTime * 5, so with fSpeed 200 and a
            // 0.02 s step the item covers 20 units per step, against 4 when not pulled.
            Vector3 dirNormalized = dir / distance;

            Vector3 result;
            result.x = gameObject.transform.position.x + (dirNormalized.x * fSpeed * Time.deltaTime * 5);
            result.y = gameObject.transform.position.y + (dirNormalized.y * fSpeed * Time.deltaTime * 5);
            result.z = gameObject.transform.position.z + (dirNormalized.z * fSpeed * Time.deltaTime * 5);

            gameObject.transform.position = result;
            //아이템 움직이기
        }
        else //이동
        {
            transform.Translate(0.0f, 0.0f, -fSpeed * Time.deltaTime);

        }
        //지움
        if (transform.position.z <= lastZ)
        {
            Destroy(gameObject);
        }
    }
}
