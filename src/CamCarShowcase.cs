using UnityEngine;

/// <summary>
/// Keeps the car-selection camera on the car being shown, at a fixed offset from it.
/// </summary>
public class CamCarShowcase : MonoBehaviour
{
    public GameObject mobjGoTarget;

    [SerializeField]
    Vector3 mobjOffset = new Vector3(0f, 2f, -6f);

    void Update()
    {
        if (mobjGoTarget != null)
            transform.position = mobjGoTarget.transform.position + mobjOffset;
    }
}
