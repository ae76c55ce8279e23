using UnityEngine;

/// <summary>
/// On the parking bay, the parent of its walls. The player's car entering the bay's own trigger
/// completes the mission; a wall hit fails it. Only the first of the two counts.
/// </summary>
public class ParkController : MonoBehaviour
{
    bool mbIsDecided;

    internal void WallHit(int _iWallNo)
    {
        if (!mbIsDecided)
        {
            mbIsDecided = true;
            ActionContainer.mobjActionObstacleHit();
        }
    }

    void OnTriggerEnter(Collider _objCollider)
    {
        if (!mbIsDecided && (_objCollider.tag == "Player" || _objCollider.tag == "PlayerBody"))
        {
            mbIsDecided = true;
            ActionContainer.mobjMissionDone();
        }
    }
}
