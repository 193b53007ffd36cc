/*
 * Locks and hides the cursor, then each LateUpdate adds mouse motion to yaw and pitch, aims this
 * object at Target, and turns Target by both angles but Player by yaw only.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Transform Target, Player;
    float mousex, mousey;
    private float rotationSpeed=3.5f;

    void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    void LateUpdate()
    {
        CamControl();
    }

    void CamControl()
    {
        mousex += Input.GetAxis("Mouse X") * rotationSpeed;
        mousey -= Input.GetAxis("Mouse Y") * rotationSpeed;
        // Pitch stays within -35 to 60 degrees, while yaw has no limit.
        mousey = Mathf.Clamp(mousey, -35, 60);

        transform.LookAt(Target);

        Target.rotation = Quaternion.Euler(mousey, mousex, 0);
        Player.rotation = Quaternion.Euler(0, mousex, 0);
    }
}
