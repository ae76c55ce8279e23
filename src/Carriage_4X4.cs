using UnityEngine;

/// <summary>
/// The load on the truck. Touching anything that is not the truck means it fell off, which is
/// reported once.
/// </summary>
public class Carriage_4X4 : MonoBehaviour
{
    bool mbIsFallen;

    void OnCollisionEnter(Collision _objCollision)
    {
        string _strTag = _objCollision.collider.tag;
        if (!mbIsFallen && _strTag != "Player" && _strTag != "PlayerBody")
        {
            mbIsFallen = true;
            ActionContainer.mobjCarriageFallen();
        }
    }
}
