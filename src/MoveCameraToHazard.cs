/*
 * Eases the camera toward a hazard's camera point and back to where it was. Each frame closes a
 * fraction deltaTime × 5 of the gap, about 8% at 60 fps, and rotation follows only when the
 * target's RotateTowardsMe allows it.
 */
using UnityEngine;

public class MoveCameraToHazard : MonoBehaviour
{

    private Transform movePosition;
    private RotateTowardsMe rotateTowards;
    private Vector3 previousPosition;
    private Quaternion previousRotation;
    private bool moveIn;


    void Update()
    {
        if (moveIn && movePosition != null)
        {
            transform.position = Vector3.Lerp(transform.position, movePosition.position, Time.deltaTime * 5);
            if (rotateTowards.LookAtMe)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Inverse(movePosition.rotation), Time.deltaTime * 5);
            }
        }
        else if (!moveIn && movePosition != null)
        {
            transform.position = Vector3.Slerp(transform.localPosition, previousPosition, Time.deltaTime * 5);
            if (rotateTowards.LookAtMe)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, previousRotation, Time.deltaTime * 5);
            }

        }

    }

    public void MoveCameraIn(Transform movePosition)
    {
        // The return pose is saved only when the target changes, so repeated clicks on one hazard
        // keep the first pose.
        if (movePosition != this.movePosition)
        {
            previousPosition = transform.position;
            previousRotation = transform.rotation;
        }

        this.movePosition = movePosition;
        rotateTowards = movePosition.GetComponent<RotateTowardsMe>();
        moveIn = true;
    }

    public void MoveCameraBack()
    {
        moveIn = false;
    }

    /// <summary>
    /// Stops both movements; AppController calls it before snapping the camera to a room waypoint.
    /// </summary>
    public void RemoveMovePoint()
    {
        movePosition = null;
    }
}
