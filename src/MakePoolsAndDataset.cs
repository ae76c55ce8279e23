using UnityEngine;

/// <summary>
/// Holds the car prefabs, in car-slot order.
/// </summary>
public class MakePoolsAndDataset : MonoBehaviour
{
    public GameObject[] mobjCars;
}
