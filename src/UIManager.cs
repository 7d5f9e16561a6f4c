/*
 * Moves the player every frame using flags set by the button methods, then clamps its position and
 * makes the camera follow. The horizontal speed _fLRMove ramps up while a direction is held and
 * decays when none is. The vertical speed _fGravity ramps one way while flying and the other way
 * otherwise. Both are capped by PlayerInfo limits. The Btn methods only set flags and the tilt
 * step, which Update reads.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
    public GameObject goCamera;
    public GameObject goPlayer;
    public PlayerInfo scptPlayerInfo;
    public Vector2 v2MaxPosition;

    public Vector3 v3CameraOffset;

    private float _fTilt;
    private float _fGravity;
    /// <summary>
    /// Horizontal step added to x each frame, kept within ±fPlayer_MovementSpeedMax while a
    /// direction is held.
    /// </summary>
    public float _fLRMove;

    private bool bLeft;
    private bool bRight;
    private bool bFly;

    // Update is called once per frame
    void Update() {
        // Applied every frame before the steering and vertical steps, along the player's local
        // axes, since Translate defaults to self space.
        goPlayer.transform.Translate(0.0f, scptPlayerInfo.fGravity, 0.0f);

        if (bLeft) {
            _fLRMove -= scptPlayerInfo.fPlayer_MovementSpeed;
            _fLRMove = (_fLRMove <= -scptPlayerInfo.fPlayer_MovementSpeedMax) ? -scptPlayerInfo.fPlayer_MovementSpeedMax : _fLRMove;
            _fLRMove = (_fLRMove >= scptPlayerInfo.fPlayer_MovementSpeedMax) ? scptPlayerInfo.fPlayer_MovementSpeedMax : _fLRMove;

            // rotation.z is the quaternion's z component, not an angle; the roll step is skipped
            // once it reaches the limit while still turning the same way.
            float roll = goPlayer.transform.rotation.z;
            if (!(roll >= 0.35f && _fTilt >= 0f))
                goPlayer.transform.Rotate(0.0f, 0.0f, _fTilt);
        } else if (bRight) {
            _fLRMove += scptPlayerInfo.fPlayer_MovementSpeed;
            _fLRMove = (_fLRMove <= -scptPlayerInfo.fPlayer_MovementSpeedMax) ? -scptPlayerInfo.fPlayer_MovementSpeedMax : _fLRMove;
            _fLRMove = (_fLRMove >= scptPlayerInfo.fPlayer_MovementSpeedMax) ? scptPlayerInfo.fPlayer_MovementSpeedMax : _fLRMove;

            float roll = goPlayer.transform.rotation.z;
            if (!(roll <= -0.35f && _fTilt <= 0f))
                goPlayer.transform.Rotate(0.0f, 0.0f, _fTilt);
        } else {
            // With no direction held, the roll steps 3 degrees per frame toward level, judged by
            // the sign of the quaternion z component.
            float roll = goPlayer.transform.rotation.z;
            if (roll <= 0.0f)
                goPlayer.transform.Rotate(0.0f, 0.0f, 3f);
            else
                goPlayer.transform.Rotate(0.0f, 0.0f, -3f);
            // Speed decays by one step per frame and snaps to zero within two steps of rest.
            // Example: with step 0.1, _fLRMove goes from 0.35 to 0.25, then 0.15, then 0.
            if (_fLRMove > scptPlayerInfo.fPlayer_MovementSpeed * 2)
                _fLRMove -= scptPlayerInfo.fPlayer_MovementSpeed;
            else if (_fLRMove < -scptPlayerInfo.fPlayer_MovementSpeed * 2)
                _fLRMove += scptPlayerInfo.fPlayer_MovementSpeed;
            else
                _fLRMove = 0;
        }

        Vector3 position;
        position.x = goPlayer.transform.position.x + _fLRMove;
        position.y = goPlayer.transform.position.y;
        position.z = goPlayer.transform.position.z;
        goPlayer.transform.position = position;

        // _fGravity adds fGravity while flying and subtracts it otherwise, clamped to ±fGravityMax
        // either way.
        if (bFly) {
            _fGravity += scptPlayerInfo.fGravity;
            _fGravity = (_fGravity <= -scptPlayerInfo.fGravityMax) ? -scptPlayerInfo.fGravityMax : _fGravity;
            _fGravity = (_fGravity >= scptPlayerInfo.fGravityMax) ? scptPlayerInfo.fGravityMax : _fGravity;

            if (_fGravity >= scptPlayerInfo.fGravityMax) _fGravity = scptPlayerInfo.fGravityMax;

            position.x = goPlayer.transform.position.x;
            position.y = goPlayer.transform.position.y + _fGravity;
            position.z = goPlayer.transform.position.z;
            goPlayer.transform.position = position;
        } else {
            _fGravity -= scptPlayerInfo.fGravity;
            _fGravity = (_fGravity <= -scptPlayerInfo.fGravityMax) ? -scptPlayerInfo.fGravityMax : _fGravity;
            _fGravity = (_fGravity >= scptPlayerInfo.fGravityMax) ? scptPlayerInfo.fGravityMax : _fGravity;

            position.x = goPlayer.transform.position.x;
            position.y = goPlayer.transform.position.y + _fGravity;
            position.z = goPlayer.transform.position.z;
            goPlayer.transform.position = position;
        }

        // X is clamped on both sides but y only from above, so the player can fall without limit.
        position.x = (position.x <= -v2MaxPosition.x) ? -v2MaxPosition.x : position.x;
        position.x = (position.x >= v2MaxPosition.x) ? v2MaxPosition.x : position.x;

        position.y = (position.y >= v2MaxPosition.y) ? v2MaxPosition.y : position.y;
        position.z = goPlayer.transform.position.z;
        goPlayer.transform.position = position;

        // Falling 30 units below the lower bound sets hit points to zero.
        if (position.y <= -v2MaxPosition.y - 30.0f) {
            scptPlayerInfo.iPlayer_Hp = 0.0f;
        }

        // The camera is placed after clamping, so it tracks the final player position plus a fixed
        // offset.
        position.x = goPlayer.transform.position.x + v3CameraOffset.x;
        position.y = goPlayer.transform.position.y + v3CameraOffset.y;
        position.z = goPlayer.transform.position.z + v3CameraOffset.z;
        goCamera.transform.position = position;
    }

    /// <summary>
    /// Left and right exclude each other: the latest Began wins and sets the tilt sign, which is
    /// positive for left.
    /// </summary>
    public void BtnLeft_Began() {
        _fTilt = scptPlayerInfo.fTilt;
        bLeft = true;
        bRight = false;
    }

    public void BtnRight_Began() {
        _fTilt = -scptPlayerInfo.fTilt;
        bLeft = false;
        bRight = true;
    }

    /// <summary>
    /// Clears only its own flag, so releasing left after pressing right leaves right held.
    /// </summary>
    public void BtnLeft_Out() {
        bLeft = false;
    }

    public void BtnRight_Out() {
        bRight = false;
    }

    public void BtnFly_Began() {
        bFly = true;
    }

    public void BtnFly_Out() {
        bFly = false;
    }
}
