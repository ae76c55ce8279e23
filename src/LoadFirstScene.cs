/*
 * As soon as it is enabled, hides all shared panels and loads the configured scene.
 */
using UnityEngine;

public class LoadFirstScene : MonoBehaviour {

	[SerializeField] private string mstrFirstScene;

	void OnEnable()
	{
		GUIActions.mobjActionAllHide ();
		Application.LoadLevel (mstrFirstScene);
	}
}
