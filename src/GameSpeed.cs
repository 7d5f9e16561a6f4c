using UnityEngine;

public class GameSpeed : MonoBehaviour
{

    float gameSpeed = 1; // GameSpeed 영향이 있는 모든 오브젝트의 speed

    public float getGameSpeed() { return gameSpeed; }
    void Start()
    {

    }
    void Update()
    {
        // Grows by 0.1 per second with no ceiling; after 60 s it reads 7.
        gameSpeed += Time.deltaTime * 0.1f;
    }
}
