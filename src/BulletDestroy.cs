/*
 * Destroys this bullet when its trigger touches a non-player collider tagged Hard, Nomal, Poison
 * or Speed; any other contact leaves it alive.
 */
using UnityEngine;

public class BulletDestroy : MonoBehaviour
{

    void Start()
    {


    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") == false)
        {
            if (other.CompareTag("Hard") || other.CompareTag("Nomal") || other.CompareTag("Poison") || other.CompareTag("Speed"))
            {
                Destroy(this.gameObject);
            }

        }
    }
}
