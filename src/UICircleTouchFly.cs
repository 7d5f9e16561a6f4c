/*
 * Sends messages to a target object when a touch or mouse pointer is inside or outside a circular
 * hotspot. Each frame, Update takes the touch path on Android and iOS and the mouse path
 * elsewhere. The touch path first asks the shared UITouchManager which touch index is the fly
 * touch. The pointer is mapped into a 1280 by 720 space centred on the screen and tested against
 * v2TouchCenter and iRadius. Start must run first, since it builds the message parameters and
 * caches the Image or SpriteRenderer that SetAlpha tints.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICircleTouchFly : MonoBehaviour {
    private int touchNum;

    /// <summary>
    /// Sound effect index passed to SoundManager on a click; -1 plays nothing.
    /// </summary>
    public int iTouchSound = -1;

    /// <summary>
    /// When false, SetAlpha leaves the renderer colour untouched.
    /// </summary>
    public bool bTouchAlpha = true;
    /// <summary>
    /// Gates only the in-area messages; out-area messages are still sent when this is false.
    /// </summary>
    public bool bTouchActive = true;

    /// <summary>
    /// Message names sent to goTarget for each phase; an empty string sends nothing for that phase.
    /// </summary>
    public string stBeganInArea = string.Empty;
    public string stMovedInArea = string.Empty;
    public string stEndedInArea = string.Empty;
    /// <summary>
    /// Set when a press begins inside the circle and cleared on any frame the pointer is outside,
    /// so a click fires only if the press never left the circle.
    /// </summary>
    private bool bTouchInRange;

    /// <summary>
    /// Centre and radius in the centred 1280 by 720 space built by ChkTouchHit, where the middle of
    /// the screen is (0, 0).
    /// </summary>
    public Vector2 v2TouchCenter = new Vector2(1.0f, 1.0f);
    public int iRadius = 100;

    public string stBeganOutArea = string.Empty;
    public string stMovedOutArea = string.Empty;
    public string stEndedOutArea = string.Empty;

    public string stClickInArea = string.Empty;

    private Color imageColor;
    private Image image_ui;
    private SpriteRenderer image_sr;

    public GameObject goTarget;
    public int iParameterSize;
    /// <summary>
    /// Start boxes the first iParameterSize entries into objParameter, so this array needs at least
    /// that many elements.
    /// </summary>
    public int[] iParameter;
    public object[] objParameter;

    /// <summary>
    /// Shared record of which touch index steers and which flies; this component reads the fly
    /// index from it.
    /// </summary>
    public UITouchManager scptUIManager;

    // Use this for initialization
    void Start() {
        touchNum = 0;
        // Any objParameter set before Start is replaced here, and it is null when there are no
        // parameters.
        if (iParameterSize != 0) {
            objParameter = new object[iParameterSize];
            for (int i = 0; i < iParameterSize; i++) {
                objParameter[i] = iParameter[i];
            }
        } else {
            objParameter = null;
        }

        // Only one renderer is cached: an Image wins over a SpriteRenderer, and with neither
        // SetAlpha has nothing to tint.
        if (this.GetComponent<Image>() != null) {
            image_ui = GetComponent<Image>();
        } else if (this.GetComponent<SpriteRenderer>() != null) {
            image_sr = GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update() {
        if ((Application.platform == RuntimePlatform.Android) ||
            (Application.platform == RuntimePlatform.IPhonePlayer)) {
            TouchUpdate_Android();
        } else {
            ClickUpdate_Window();
        }
    }

    /// <summary>
    /// Picks the touch to test, then maps its phase to in-area or out-area messages. With one
    /// touch, a touch on the left half of the screen only marks itself as the direction touch and
    /// returns. On the right half it becomes the fly touch, with touchNum 0. With two or more
    /// touches, the leftmost of the first two is the direction touch, and touchNum becomes the
    /// other one, read back from UITouchManager.
    /// </summary>
    public void TouchUpdate_Android() {
        if (Input.touchCount > 0) {

            if (Input.touchCount == 1) {
                touchNum = 0;
                Touch touch = Input.GetTouch(touchNum);
                Vector3 v3TouchPosition = new Vector3(touch.position.x, touch.position.y);
                Vector3 v3GetPosition = Camera.main.ScreenToViewportPoint(v3TouchPosition);
                if (v3GetPosition.x <= 1.0f / 2.0f) {
                    scptUIManager.SetDirectionTouchFirst();
                    return;
                } else {
                    scptUIManager.SetDirectionTouchSecond();
                }
            } else {
                Touch touch = Input.GetTouch(0);
                Vector2 posTouch = touch.position;
                // Example: touch 0 at x 200 and touch 1 at x 900 give SetDirectionTouchFirst, so
                // the fly index and touchNum are both 1.
                if (posTouch.x <= Input.GetTouch(1).position.x) {
                    scptUIManager.SetDirectionTouchFirst();
                    touchNum = scptUIManager.GetFlyTouchNumber();
                } else {
                    scptUIManager.SetDirectionTouchSecond();
                    touchNum = scptUIManager.GetFlyTouchNumber();
                }
            }

            if (ChkTouchHit(touchNum)) {
                if (goTarget != null && bTouchActive) {
                    // Stationary touches match no branch and send nothing.
                    if (Input.GetTouch(touchNum).phase == TouchPhase.Began) {
                        SetAlpha(0.5f);
                        SendMessage(stBeganInArea);
                        bTouchInRange = true;
                    } else if (Input.GetTouch(touchNum).phase == TouchPhase.Moved) {
                        SendMessage(stMovedInArea);
                    } else if (Input.GetTouch(touchNum).phase == TouchPhase.Ended) {
                        SetAlpha(1.0f);
                        SendMessage(stEndedInArea);
                        // A touch that began outside and slid in ends here with bTouchInRange
                        // still false, so it sends the end message but no click or sound.
                        if (stClickInArea != string.Empty && bTouchInRange) {
                            SendMessage(stClickInArea);
                            PlaySound();
                        }
                    }
                }
            } else {
                // The tint is reset on every frame spent outside the circle, whatever the phase,
                // and bTouchActive is not checked on this side.
                SetAlpha(1.0f);
                if (Input.GetTouch(touchNum).phase == TouchPhase.Began) {
                    SendMessage(stBeganOutArea);
                } else if (Input.GetTouch(touchNum).phase == TouchPhase.Moved) {
                    SendMessage(stMovedOutArea);
                } else if (Input.GetTouch(touchNum).phase == TouchPhase.Ended) {
                    SendMessage(stEndedOutArea);
                }
                bTouchInRange = false;
            }
        }
    }

    /// <summary>
    /// Mouse version of the same handling with button 0: the press frame counts as Began, held
    /// frames as Moved and the release frame as Ended.
    /// </summary>
    public void ClickUpdate_Window() {
        if (ChkClickHit(0)) {
            if (goTarget != null && bTouchActive) {
                if (Input.GetMouseButtonDown(0)) {
                    SetAlpha(0.5f);
                    SendMessage(stBeganInArea);
                    bTouchInRange = true;
                } else if (Input.GetMouseButton(0)) {
                    SendMessage(stMovedInArea);
                } else if (Input.GetMouseButtonUp(0)) {
                    SetAlpha(1.0f);
                    SendMessage(stEndedInArea);
                    if (stClickInArea != string.Empty && bTouchInRange) {
                        SendMessage(stClickInArea);
                        PlaySound();
                    }
                }
            }
        } else {
            // This runs even with no button held, so hovering outside keeps resetting the tint and
            // bTouchInRange.
            SetAlpha(1.0f);
            if (Input.GetMouseButtonDown(0)) {
                SendMessage(stBeganOutArea);
            } else if (Input.GetMouseButton(0)) {
                SendMessage(stMovedOutArea);
            } else if (Input.GetMouseButtonUp(0)) {
                SendMessage(stEndedOutArea);
            }
            bTouchInRange = false;
        }
    }

    /// <summary>
    /// Tests whether the given touch lies in the circle, edge included.
    /// </summary>
    private bool ChkTouchHit(int touchNum) {
        Vector3 v3TouchPosition = new Vector3(Input.GetTouch(touchNum).position.x, Input.GetTouch(touchNum).position.y);
        Vector3 v3GetPosition = Camera.main.ScreenToViewportPoint(v3TouchPosition);

        // Viewport 0..1 becomes -1..1 around the centre, then is scaled to ±640 by ±360. Example:
        // viewport (0.75, 0.5) doubles to (1.5, 1.0), giving x = 0.5 × 640 = 320 and y = 0. That
        // point hits a circle centred at (320, 0) with any radius.
        v3GetPosition *= 2;
        v3GetPosition.x = (v3GetPosition.x - 1.0f) * 1280.0f / 2.0f;
        v3GetPosition.y = (v3GetPosition.y - 1.0f) * 720.0f / 2.0f;

        // Compares squared distances, so no square root is needed.
        if ((v3GetPosition.x - v2TouchCenter.x) * (v3GetPosition.x - v2TouchCenter.x) +
            (v3GetPosition.y - v2TouchCenter.y) * (v3GetPosition.y - v2TouchCenter.y) <=
            iRadius * iRadius) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Same mapping and circle test as ChkTouchHit, applied to Input.mousePosition.
    /// </summary>
    private bool ChkClickHit(int touchNum) {
        Vector3 v3TouchPosition = Input.mousePosition;
        Vector3 v3GetPosition = Camera.main.ScreenToViewportPoint(v3TouchPosition);

        v3GetPosition *= 2;
        v3GetPosition.x = (v3GetPosition.x - 1.0f) * 1280.0f / 2.0f;
        v3GetPosition.y = (v3GetPosition.y - 1.0f) * 720.0f / 2.0f;

        if ((v3GetPosition.x - v2TouchCenter.x) * (v3GetPosition.x - v2TouchCenter.x) +
            (v3GetPosition.y - v2TouchCenter.y) * (v3GetPosition.y - v2TouchCenter.y) <=
            iRadius * iRadius) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// The touch path overwrites touchNum on every frame that has touches, so a value set here
    /// lasts only until then.
    /// </summary>
    public void SetTouchNumber(int num) {
        touchNum = num;
    }

    /// <summary>
    /// This hides Component.SendMessage(string), so calls in this class land here. An empty name
    /// or an unset goTarget sends nothing, and a missing receiver is not an error. With
    /// parameters, the whole object array goes as one argument.
    /// </summary>
    public void SendMessage(string stTargetMessage){
        if (stTargetMessage != string.Empty && goTarget != null) {
            if (iParameterSize != 0) {
                goTarget.SendMessage(stTargetMessage, objParameter, SendMessageOptions.DontRequireReceiver);
            } else {
                goTarget.SendMessage(stTargetMessage, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void PlaySound() {
        // Looks the sound manager up by name on every click; if it is not found, or iTouchSound is
        // -1, no sound plays.
        GameObject goSoundManager = GameObject.Find("Obj_SoundManager");

        if (goSoundManager != null && iTouchSound != -1) {
            goSoundManager.GetComponent<SoundManager>().StartEffectSound(iTouchSound);
        }
    }

    /// <summary>
    /// Replaces the whole colour with white at the given alpha, so any other tint on the renderer
    /// is lost; 0.5 marks a press and 1.0 restores it.
    /// </summary>
    public void SetAlpha(float alpha) {
        if (bTouchAlpha) {
            imageColor.r = 1.0f;
            imageColor.g = 1.0f;
            imageColor.b = 1.0f;
            imageColor.a = alpha;

            if (image_ui != null) {
                image_ui.color = imageColor;
            }

            if (image_sr != null) {
                image_sr.color = imageColor;
            }
        }
    }
}
