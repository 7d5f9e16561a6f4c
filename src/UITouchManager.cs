/*
 * Records which of the first two touches steers and which flies, always as the pair 0 and 1 in
 * some order, and switches on the in-game UI once. Update polls the scene manager until it reports
 * the scene as entered, then enables all seven UI objects. bActive stops this from repeating, and
 * nothing in this class hides the objects again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITouchManager : MonoBehaviour {
    public SceneManagerSkeleton scptSceneManager;
    public GameObject goBtnLeft;
    public GameObject goBtnRight;
    public GameObject goBtnFly;
    public GameObject gotxtScore;
    public GameObject goGauge;
    public GameObject goHpBar;
    public GameObject goGaugeframe;
    private int iDirectionTouch;
    private int iFlyTouch;
    private bool bActive;

    // Use this for initialization
    void Start() {
        // These defaults match SetDirectionTouchFirst.
        iDirectionTouch = 0;
        iFlyTouch = 1;
    }

    // Update is called once per frame
    void Update() {
        if (scptSceneManager.ChkIsSceneIn() && (bActive == false)) {
            setActiveCanvas(true);
            bActive = true;
        }
    }

    public int GetDirectionTouchNumber() {
        return iDirectionTouch;
    }

    public int GetFlyTouchNumber() {
        return iFlyTouch;
    }

    /// <summary>
    /// Steering on touch 0 means flying on touch 1, so both setters keep the two indices
    /// complementary.
    /// </summary>
    public void SetDirectionTouchFirst() {
        iDirectionTouch = 0;
        iFlyTouch = 1;
    }

    public void SetDirectionTouchSecond() {
        iDirectionTouch = 1;
        iFlyTouch = 0;
    }

    public void setActiveCanvas(bool logic){
        goBtnLeft.SetActive(logic);
        goBtnRight.SetActive(logic);
        goBtnFly.SetActive(logic);
        gotxtScore.SetActive(logic);
        goGauge.SetActive(logic);
        goHpBar.SetActive(logic);
        goGaugeframe.SetActive(logic);
    }
}
