using UnityEngine;

public class RockCollider : MonoBehaviour
{
    GameObject player;
    public GameObject score;
    public RockInfo Rock;
    public GameObject destroy_Eff;
    public GameObject playerManager;
    public PlayerCoolider playerCollider;
    public Ultimate iUltimate;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Obj_Player");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Every bullet hit costs one hp; rewards are given when hp reaches zero.
        if (other.CompareTag("Bullet"))
        {
           Rock.collisonHp();
           // Only the hit that brings hp to exactly 0 pays; RockInfo sets hp back to 1 in its own
           // Update, and further hits in the same frame only take hp below 0.
           if (Rock.getHp() == 0)
           {
               // Rewards by kind: hard gives 40 points and 0.1 gauge, fast gives 30 and 0.1, kind
               // 4 gives 1000 and 0.5, and normal gives 10 and 0.05.
               if(Rock.getKind() == 2) //단단한
               {
                   iUltimate.addGage(0.1f);
                   score.GetComponent<txtScoreManager>().AddScore(40);
               }
               else if(Rock.getKind() == 3) //빠른
               {
                   iUltimate.addGage(0.1f);
                   score.GetComponent<txtScoreManager>().AddScore(30);
               }
               else if(Rock.getKind() == 4) //핵
               {
                   iUltimate.addGage(0.5f);
                   score.GetComponent<txtScoreManager>().AddScore(1000);
               }
               else //일반
               {
                   iUltimate.addGage(0.05f);
                   score.GetComponent<txtScoreManager>().AddScore(10);
               }
            
           }  
        }
    }
}
