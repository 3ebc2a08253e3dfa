using UnityEngine;

public class CymeVoeSuspension : MonoBehaviour
{
    public GameObject wheel;
    float number;
    void Update()
    {
        // Keeps this object 0.32 units above the wheel's local height each frame, copying only y.
        number = (wheel.transform.localPosition.y + 0.32f);
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, number, this.transform.localPosition.z);
    }
}
