using UnityEngine;




/// part of the bug fixes.
/// the obstacle check the players body tag.
/// and the child player has the layer name.
/// they cannot be same so set the tag of all the child to mstrTagName.
/// and this script is attached to the parent car so set the tag "Player" to parent.
public class TagSetter : MonoBehaviour {

	[SerializeField]
	string mstrTagName = "PlayerBody";



	/// <summary>
	/// The children are tagged first, including this object. Start then re-tags only the root as
	/// "Player", and Start runs after every Awake.
	/// </summary>
	void Awake () {

        Transform[] t = this.gameObject.GetComponentsInChildren<Transform>();

        foreach(Transform tr in t)
        {
            tr.gameObject.tag = mstrTagName;
        }
	}

    void Start()
    {
        gameObject.tag = "Player";
    }
	
}
