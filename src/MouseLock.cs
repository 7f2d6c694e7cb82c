/*
 * Turns this object by dragging inside a region that leaves out the right 15% of the screen. In
 * the Windows editor, dragging means holding the left mouse button; on other platforms it means
 * moving the first touch. Start stores the starting local rotation. Each frame, input adds to the
 * stored yaw and pitch angles, which are clamped, turned into quaternions and applied on top of
 * that starting rotation. The axes setting decides whether both angles or only one of them
 * changes.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseLock : MonoBehaviour
{
    public RotationAxes axes;

    public float sensitivityX;

    public float sensitivityY;

    public float minimumX;

    public float maximumX;

    public float minimumY;

    public float maximumY;

    public float rotationX;

    public float rotationY;

    public Quaternion originalRotation;

    private Rect rectRotate;

    public MouseLock()
    {
        axes = RotationAxes.MouseXAndY;
        sensitivityX = 0.5f;
        sensitivityY = 0.5f;
        minimumX = -360f;
        maximumX = 360f;
        minimumY = -20f;
        maximumY = 20f;
        // The width is 85% of the screen, read when the object is built; for example, a
        // 1920-pixel-wide screen gives a 1632-pixel-wide region that starts at the left edge.
        rectRotate = new Rect(0, 0, Screen.width - Screen.width * 0.15f, Screen.height);
    }

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Both conditions must hold: the pointer is inside rectRotate and the left button is
            // held down.
            if (rectRotate.Contains(Input.mousePosition) && Input.GetMouseButton(0))
                if (axes == RotationAxes.MouseXAndY)
                {
                    rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                    rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                    rotationX = ClampAngle(rotationX, minimumX, maximumX);
                    rotationY = ClampAngle(rotationY, minimumY, maximumY);
                    Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                    Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
                    // The yaw about the up axis is applied before the pitch, so the pitch turns
                    // about the already-yawed local axis; both are measured from originalRotation,
                    // not added to the current rotation.
                    transform.localRotation = originalRotation * xQuaternion * yQuaternion;
                }
                else if (axes == RotationAxes.MouseX)
                {
                    rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                    Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                    transform.localRotation = originalRotation * xQuaternion;
                }
                else
                {
                    rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                    rotationY = ClampAngle(rotationY, minimumY, maximumY);
                    // Rotating by -rotationY about right equals rotating by rotationY about
                    // -right, so this single-axis mode tilts the same way as the combined mode.
                    Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                    transform.localRotation = originalRotation * yQuaternion;
                }
        }
        else if (Input.touchCount > 0 && rectRotate.Contains(Input.GetTouch(0).position))
            if (axes == RotationAxes.MouseXAndY)
            {
                // deltaPosition is the movement of the touch in pixels since the last update; a
                // 10-pixel swipe at sensitivity 0.5 adds 5 degrees.
                rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
                rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
                rotationX = ClampAngle(rotationX, minimumX, maximumX);
                rotationY = ClampAngle(rotationY, minimumY, maximumY);
                Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
                transform.localRotation = originalRotation * xQuaternion * yQuaternion;
            }
            else if (axes == RotationAxes.MouseX)
            {
                rotationX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
                rotationX = ClampAngle(rotationX, minimumX, maximumX);
                Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                transform.localRotation = originalRotation * xQuaternion;
            }
            else
            {
                rotationY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
                rotationY = ClampAngle(rotationY, minimumY, maximumY);
                Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                transform.localRotation = originalRotation * yQuaternion;
            }
    }

    public virtual void Start()
    {
        // Freezing rotation keeps physics from turning the body while this script sets
        // localRotation directly.
        if (rigidbody)
            rigidbody.freezeRotation = true;
        // Every later rotation is built relative to this stored value, so this must run before the
        // first Update that applies input.
        originalRotation = transform.localRotation;
    }

    /// <summary>
    /// Shifts the angle by one turn if it is past ±360, then clamps it. For example, -370 becomes
    /// -10 and stays inside -20..20, while 25 is clamped to 20.
    /// </summary>
    public virtual float ClampAngle(float angle, float min, float max)
    {
        if (!(angle >= -360f))
            angle = angle + 360f;
        if (!(angle <= 360f))
            angle = angle - 360f;
        return Mathf.Clamp(angle, min, max);
    }

    public virtual void Main()
    {
    }
}
