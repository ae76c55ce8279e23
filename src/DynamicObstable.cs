/*
 * When a collider tagged as the player touches or enters this object, its child rigidbodies are
 * turned loose. Awake caches every Rigidbody under this object, its own included. A hit then
 * detaches each one from its parent and makes it non-kinematic, so physics takes over.
 */
using UnityEngine;

public class DynamicObstable : MonoBehaviour
{

    Rigidbody[] mobjObstacles;

    void Awake()
    {
        InitializeVar();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void InitializeVar()
    {
        mobjObstacles = transform.GetComponentsInChildren<Rigidbody>();

    }

    void OnCollisionEnter(Collision _objCollObj)
    {
        if (IsPlayer(_objCollObj.collider))
        {
            Fire();
        }
    }

    void OnTriggerEnter(Collider _objCollObj)
    {
        if (IsPlayer(_objCollObj))
        {
            Fire();
        }
    }

    void Fire()
    {
        foreach (Rigidbody rbObject in mobjObstacles)
        {
            // Unparenting first keeps the parent's transform from carrying the pieces along once
            // they simulate on their own.
            rbObject.gameObject.transform.parent = null;
            rbObject.isKinematic = false;
        }
    }

    bool IsPlayer(Collider _objColl)
    {
        return _objColl.tag == "Player" || _objColl.tag == "PlayerBody";
    }
}
