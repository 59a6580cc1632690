/*
 * Flag on a camera target that lets MoveCameraToHazard also rotate the camera.
 */
using UnityEngine;

public class RotateTowardsMe : MonoBehaviour
{
    public bool LookAtMe = false;
}
