/*
 * Eases an orthographic camera toward a target zoom and toward either a fixed point or a followed
 * transform, once per frame after other updates. The Set methods only store targets and speeds;
 * nothing moves until AllowMove(true). SetFollow switches LateUpdate to track a transform
 * continuously. StopFollow turns the transform's last position into the fixed target.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class CameraController : MonoBehaviour 
{
    public static CameraController instance;
    public bool moveAllowed = false;
    private bool needFollow = false;
    private Vector2 posTarget;
    private Transform trFollowFarget;
    private float targetScale;

    public float speedMove = 1f;
    public float speedScale = 1f;

    public Camera curCamera;

    private void Awake()
    {
        instance = this;
        curCamera = GetComponent<Camera>();
        // Starting from the current size keeps the zoom where it is until SetScale is called.
        targetScale = curCamera.orthographicSize;
    }

    private bool isInMoveNow = false;

    private void LateUpdate()
    {
        if (moveAllowed)
        {
            if (needFollow == false)
            {
                // Lerp with t = deltaTime × speed closes a fixed fraction of the remaining gap
                // each frame, so the motion slows near the target. At 60 fps with speed 1 that is
                // about 1.7% per frame. Lerp clamps t, so the camera snaps once deltaTime × speed
                // reaches 1. z stays at -10.
                transform.position = Vector3.Lerp(transform.position, new Vector3(posTarget.x, posTarget.y, -10), Time.deltaTime * speedMove);
                curCamera.orthographicSize = Mathf.Lerp(curCamera.orthographicSize, targetScale, Time.deltaTime * speedScale);
                // While movement is disallowed, this flag keeps its last value.
                isInMoveNow = Vector2.Distance((Vector2) transform.position, posTarget) >= 0.1f;
            }
            else if (needFollow == true && trFollowFarget)
            {
                // Reached only while the follow target exists; if it is unset or destroyed,
                // neither branch runs and the camera holds still.
                transform.position = Vector3.Lerp(transform.position, new Vector3(trFollowFarget.position.x, trFollowFarget.position.y, -10), Time.deltaTime * speedMove);
                curCamera.orthographicSize = Mathf.Lerp(curCamera.orthographicSize, targetScale, Time.deltaTime * speedScale);
                isInMoveNow = Vector2.Distance((Vector2) transform.position, trFollowFarget.position) >= 0.1f;
            }
        }
    }

    public void SetTarget(float _x,float _y) {
        posTarget = new Vector2(_x, _y);
    }

    public void SetTarget(Vector2 _vec)
    {
        posTarget = _vec;
    }

    public void SetTarget(Transform _tr)
    {
        // Copies the position once, so later movement of _tr is not tracked; z is dropped in the
        // conversion to Vector2.
        posTarget = _tr.position;
    }
    public void SetTarget(string _targetName)
    {
        // GameObject.Find looks up an active object by name at the moment of the call.
        posTarget =  GameObject.Find(_targetName).transform.position;
        Debug.Log(posTarget);
    }

    public void SetScale(float _sc) {
        targetScale = _sc;
    }

    public void AllowMove(bool _allowed) {
        moveAllowed = _allowed;
    }

    public void SetSpeedMove(float _speed) {
        speedMove = _speed;
    }

    public void SetSpeedScale(float _speed) {
        speedScale = _speed;
    }

    public void SetFollow(Transform _tr) {
        trFollowFarget = _tr;
        needFollow = true;
    }

    public void StopFollow() {
        // Reads trFollowFarget, so SetFollow must have been called before this.
        posTarget = trFollowFarget.transform.position;
        needFollow = false;
    }

    public bool IsCameraInMoveNow() {
        Debug.Log(isInMoveNow);
        return isInMoveNow;
    }
}
