/*
 * Swings a door on its local Y axis toward an open or closed angle each frame, and lets the F key
 * toggle it only while a "Player"-tagged collider is inside its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class open_door : MonoBehaviour
{
    public float smooth = 2.0f;
    public float DoorOpenAngle = 80.0f;
    public float DoorCloseAngle;
    public bool open = false;
    public bool enter = false;

    public virtual void Update()
    {
        Quaternion newRotation;

        if (open)
        {
            // X and Z come from the current rotation, so only Y is driven.
            newRotation = Quaternion.Euler(transform.localEulerAngles.x, DoorOpenAngle, transform.localEulerAngles.z);
            // Each frame closes a Time.deltaTime * smooth fraction of the remaining gap, so the
            // door eases out; at 60 fps with smooth 2, that is about 3.3% per frame.
            transform.localRotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * smooth);
        }

        if (!open)
        {
            newRotation = Quaternion.Euler(transform.localEulerAngles.x, DoorCloseAngle, transform.localEulerAngles.z);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, newRotation, Time.deltaTime * smooth);
        }

        if (enter)
            if (Input.GetKeyDown("f"))
                open = !open;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            enter = true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
            enter = false;
    }
}
