/*
 * Keeps an inspector-assigned array of message strings on a component.
 */
using UnityEngine;

public class DiedText : MonoBehaviour {

    [SerializeField]
    string[] mstrDieMsg;
    void OnEnable()
    {
    }

}
