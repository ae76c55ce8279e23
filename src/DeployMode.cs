/*
 * Exposes one static, publicly writable flag that starts as true.
 */
using UnityEngine;

public class DeployMode : MonoBehaviour 
{
    public static bool mbIsDeployMode = true;
}
