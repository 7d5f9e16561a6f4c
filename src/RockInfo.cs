/*
 * Holds a rock's kind, hp, speed and mark. Start fills them from the tag, collisonHp lowers hp,
 * and Update checks it every frame: at 0 or below, the rock plays sound 0, leaves a destroy
 * effect, and is moved away and revived.
 */
using UnityEngine;

public class RockInfo : MonoBehaviour
{
    public int hp;
    float speed;
    int kind;
    bool mark = false;
    public GameSpeed gameSpeed;
    public GameObject destroy_Eff;
    
    //info정보 지정
    public void setHp(int x)
    {
        hp = x;
    }
    public bool getMark()
    {
        return mark;
    }
    public void setMark(bool x)
    {
        mark = x;
    }
    //info정보 반환
    public int getHp()
    {
        return hp;
    }
    public float getSpeed()
    {
        return speed;
    }
    public int getKind()
    {
        return kind;
    }

    //info정보 변경
    public void collisonHp()
    {
        hp--;
    }
    public void setSpeed(float x)
    {
        speed = x;
    }

    // Use this for initialization
    void Start()
    {
        //속성에 따라서 Info 정보 초기화
        if (this.CompareTag("Hard"))
        {
            // Start sets hp in every branch, so any setHp made before Start is lost; kind/hp/speed
            // are Hard 2/6/50, Speed 3/3/100, Poison 4/6/50, and any other tag 1/3/50.
            kind = 2;
            hp = 6;
            speed = 50;
            mark = false;
        }
        else if (this.CompareTag("Speed"))
        {
            kind = 3;
            hp = 3;
            speed = 100;
            mark = false;
        }
        else if (this.CompareTag("Poison"))
        {
            kind = 4;
            hp = 6;
            speed = 50;
            mark = false;
        }
        else
        {
            kind = 1;
            hp = 3;
            speed = 50;
            mark = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        //HP가 없을 경우에 그 위치에서 터짐
        if (hp <= 0)
        {
            GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>().StartEffectSound(0);
            Instantiate(destroy_Eff, this.transform.position, this.transform.rotation);

            // Translate uses local axes, so for an unrotated rock at (30, -20, 800) it moves by
            // (-30, 20, -1300) and lands at (0, 0, -500).
            this.transform.Translate(-this.transform.position.x, -this.transform.position.y, -500 - this.transform.position.z);
            // Setting hp back to 1 keeps this block from repeating on the next frame.
            hp = 1;
        }
    }
}
