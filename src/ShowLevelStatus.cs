/*
 * Shows a level's number on this object's Text and deactivates the object whenever the
 * level-completed string holds '0' at position miLevelNo. The check runs each time the object is
 * enabled.
 */
using UnityEngine;


using UnityEngine.UI;



public class ShowLevelStatus : MonoBehaviour {
    
    
    [SerializeField]
    int miLevelNo;

    void OnEnable () {

        InitializeVar();
	}




    bool IsLevelLocked()
    {
        if (DelegateContainer.getsLevelCompleted()[miLevelNo] == '0')
            return true;
        else
            return false;
    }


    void InitializeVar()
    {
        GetComponent<Text>().text = IsLevelLocked() ? string.Empty : miLevelNo.ToString();
        ShowLockedStatus();
    }

    void ShowLockedStatus()
    {
        if (IsLevelLocked())
        {
            // Once the object is deactivated, OnEnable does not run again until something else
            // re-enables it.
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }
}
