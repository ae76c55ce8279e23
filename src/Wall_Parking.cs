/*
 * Reports contacts between this wall and objects tagged Player or PlayerBody to the ParkController
 * found on this object or its parents, passing the wall's number. Trigger enters, collision enters
 * and trigger exits report when the other collider is a player; collision exits report when it is
 * not.
 */
using UnityEngine;

public class Wall_Parking : MonoBehaviour {
    private bool mbIsTouching;
    /// <summary>
    /// Set per wall in the Inspector; tells the controller which wall was hit.
    /// </summary>
    [SerializeField] private int miWallNo;
    private void Awake()
    {
        InitializeVar();
    }

    private void OnEnable()
    {
        mbIsTouching = false;
    }

    private void OnDisable()
    {
        mbIsTouching = false;
    }
    private void InitializeVar()
    {
        mbIsTouching = false;
    }
    private void OnTriggerEnter(Collider _objCollider)
    {
        mbIsTouching = IsPlayerCollider(_objCollider);
      
        if (mbIsTouching)
        {
            GetComponentInParent<ParkController>().WallHit(miWallNo);
        }
        
    }
    private void OnTriggerExit(Collider _objColl)
    {
        mbIsTouching =  IsPlayerCollider(_objColl);
     
        if (mbIsTouching)
        {
            GetComponentInParent<ParkController>().WallHit(miWallNo);
        }
    }


    private void OnCollisionEnter(Collision _objCollider)
    {
        mbIsTouching = IsPlayerCollider(_objCollider.collider );

        if (mbIsTouching)
        {
            GetComponentInParent<ParkController>().WallHit(miWallNo);
        }
    }
    private void OnCollisionExit(Collision _objCollider)
    {
        // Inverted test: a non-player collider leaving sets the flag and triggers WallHit.
        mbIsTouching = IsPlayerCollider(_objCollider.collider)?false:true;

        if (mbIsTouching)
        {
            GetComponentInParent<ParkController>().WallHit(miWallNo);
        }
    }
    private bool IsPlayerCollider(Collider _objColl)
    {
        return ( _objColl.gameObject.tag == "Player" ||_objColl.gameObject.tag=="PlayerBody") ? true : false;
    }
}
