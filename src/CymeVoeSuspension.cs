/*
 * Each frame this keeps the object's local height 0.32 above the wheel's local height, leaving x
 * and z unchanged.
 */
using UnityEngine;

public class CymeVoeSuspension : MonoBehaviour
{
    public GameObject wheel;
    void Update()
    {
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, wheel.transform.localPosition.y + 0.32f, this.transform.localPosition.z);
    }
}
