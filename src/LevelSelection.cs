/*
 * Loads Level_N when N is no higher than miLevelAvailable and the level is unlocked. Otherwise it
 * shows a coming-soon message for higher levels or a locked message.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	[SerializeField] private int miLevelAvailable = 9;
	
	public void ListenerLoadScene (int _iLevelIndex) {
		if (miLevelAvailable>= _iLevelIndex && !IsLevelLocked(_iLevelIndex)){
			GUIActions.mobjActionLoadingShow();
			Application.LoadLevel("Level_"+_iLevelIndex );
		}
		else
		{
			if(miLevelAvailable< _iLevelIndex)
			{
				GUIActions.mMsgShow("Stay tuned ! Coming Soon ");
			}
			else
			{
				GUIActions.mMsgShow("Level locked ");
			}
		}
	}

	private bool IsLevelLocked(int _iLevelIndex)
	{
		// Character N of the completed-levels string belongs to level N; '0' means locked.
		return DelegateContainer.getsLevelCompleted ()[_iLevelIndex] == '0';
	}
}
