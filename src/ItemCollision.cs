using UnityEngine;

public class ItemCollision : MonoBehaviour 
{

    // Use this for initialization
    void Start () 
    {
    }
        
    // Update is called once per frame
    void Update () 
    {
    }

    //트리커를 충돌하면 호출
    public void OnTriggerEnter(Collider other)
    {
        // Untagged colliders are skipped; the item removes itself only when it touches the player.
        if (other.gameObject.CompareTag("Untagged"))
        {
        }
        else if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
