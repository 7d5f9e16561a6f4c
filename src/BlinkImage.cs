using UnityEngine;

public class BlinkImage : MonoBehaviour
{
    //깜빡임을 재기 위한 시간
    float _fPasedTime = 0;
    //이미지 On/Off를 위한 변수
    bool _bImageActive = false;
    /// <summary>
    /// Toggles this object's active state; it must be assigned or Update throws once the first
    /// interval elapses.
    /// </summary>
    public GameObject blink = null;
    private float fintervalTime = 100.0f;

    void Start()
    {
        //이미지 활성화
        _bImageActive = true;
        //시간 초기화
        _fPasedTime = 0;
    }

    void Update()
    {
        //시간 계산
        _fPasedTime += Time.deltaTime * 1000.0f;

        if (_fPasedTime >= fintervalTime)
        {
            //이미지 ON/OFF
            _bImageActive = !_bImageActive;
            blink.SetActive(_bImageActive);
            _fPasedTime = 0;

        }
    }
}
