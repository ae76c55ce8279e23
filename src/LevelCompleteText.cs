/*
 * Each time it is enabled, fills its Text with the LevelComplete_txt entry at the scene's level
 * number, so Level_3 shows element 3; scenes without Level_ get placeholder text.
 */
using UnityEngine.UI;
using UnityEngine;

public class LevelCompleteText : MonoBehaviour {

	[SerializeField] private string[] LevelComplete_txt;

	void OnEnable()
	{
		GetComponent<Text> ().text = GetMsgText ();
	}
		
	 string GetMsgText()
	{
		if(Application.loadedLevelName.Contains("Level_"))
		{
			return LevelComplete_txt[int.Parse(Application.loadedLevelName.Split (new char[]{'_'})[1])];
		}
		else
		{
			return "Dummy Text";
		}
	}
}
