/*
 * Handles the bookkeeping for one parking level. On Start it hides the GUI, shows either the
 * one-time control tutorial or the mobile input, stops menu audio, signals mission start and
 * applies sound settings through the static hubs. When ActionContainer reports the mission done,
 * it unlocks the next level, unlocks a car on milestone levels and sets an achievement flag from
 * the total stars earned. Progress is kept as strings of digit characters read and written through
 * DelegateContainer, and each change replaces one character by index. The level number is taken
 * from the scene name after its first underscore.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionControl_Paking : MonoBehaviour
{
    ScoreDisplay mobjScore;
    /// <summary>
    /// Ranges run from one value up to the next, so [12,27) gives achievement index 4, [27,42)
    /// index 5, [42,60) index 6 and [60,100) index 7; fewer than 12 or 100 and more sets nothing.
    /// </summary>
    int[] miAchivementLevels = {12,27,42,60,100}; //stars won for Achivement levels
    /// <summary>
    /// Level numbers that unlock a car; IsCarLocked maps 4, 8, 12 and 15 to car slots 2, 3, 4 and
    /// 5.
    /// </summary>
    int[] miCarUnlockNeedLevelIndex = {4,8,12,15};
    [SerializeField]
    int miScoreToAdd = 20;


    void Awake()
    {
        InitVar();
    }

    // Use this for initialization
    void Start()
    {
        GUIActions.mobjActionAllHide();
        ShowTuto();
       
        // Hub actions are invoked without null checks, so this relies on GUIActions.OnEnable having
        // added its placeholder handler first.
        GUIActions.mobjStopMenuAudio();


        ActionContainer.mobjMissionStart();
        SetAudio();
    }

    void SetAudio()
    {
        GUIActions.mobjActionsSetSound();
    }


    void ShowTuto()
    {
        // The tutorial shows only while the stored flag is true, and the flag is then cleared, so
        // every later mission shows the mobile input instead.
        if(DelegateContainer.getTutoStatus())
        {
            GUIActions.mobjActionsContolShow();
            GUIActions.mobjActionsHideMobileIp();

            DelegateContainer.setTutoStatus(false);
        }
        else
        {
            GUIActions.mobjActionsShowMobileIp();
        }
    }

    void InitVar()
    {
        // Needs an object tagged Scoreboard; if none exists, the null result throws here during
        // Awake.
        mobjScore = GameObject.FindGameObjectWithTag("Scoreboard").transform.GetComponent<ScoreDisplay>();


    }

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable means the handlers only receive
    /// events while this component is enabled.
    /// </summary>
    void OnEnable()
    {
        ActionContainer.mobjActionObstacleHit += OnObstacleHit;
        ActionContainer.mobjMissionDone += OnMissionDone;
    }

    void OnDisable()
    {
        ActionContainer.mobjActionObstacleHit -= OnObstacleHit;
        ActionContainer.mobjMissionDone -= OnMissionDone;
    }

    /// <summary>
    /// UnlockCar and CheckForAchievementsLevels both rewrite the achievement string; each reads the
    /// stored value fresh, so the flags from both calls are kept.
    /// </summary>
    void OnMissionDone()
    {
        UnlockNextMission();
        UnlockCar();
        CheckForAchievementsLevels();
    }

    void CheckForAchievementsLevels()
    {
        // For example, a total of 30 falls in [27,42), so achievement index 5 is set.
        int iNoOfStarsCollected = GetNoOfStarsEarned();

        if(iNoOfStarsCollected >= miAchivementLevels[0] && iNoOfStarsCollected < miAchivementLevels[1])
        {
            AchievementUpdate(4);
        }
        else if(iNoOfStarsCollected >= miAchivementLevels[1] && iNoOfStarsCollected < miAchivementLevels[2])
        {
            AchievementUpdate(5);
        }
        else if(iNoOfStarsCollected >= miAchivementLevels[2] && iNoOfStarsCollected < miAchivementLevels[3])
        {
            AchievementUpdate(6);
        }
        else if(iNoOfStarsCollected >= miAchivementLevels[3] && iNoOfStarsCollected < miAchivementLevels[4])
        {
            AchievementUpdate(7);
        }

    }

    /// <summary>
    /// Adds up the digits '1' to '3' in the per-level star string and ignores other characters;
    /// "3210" gives 6.
    /// </summary>
    int GetNoOfStarsEarned()
    {
        int iNoOfStars = 0;
        char chCheck;

        string strNoOfStarsPerLevel = DelegateContainer.getNoOfStars();

        for(int i = 0; i < strNoOfStarsPerLevel.Length; i++)
        {
            chCheck = strNoOfStarsPerLevel[i];
            if(chCheck == '1')
            {
                iNoOfStars = iNoOfStars + 1;
            }
            if(chCheck == '2')
            {
                iNoOfStars = iNoOfStars + 2;
            }
            if(chCheck =='3')
            {
                iNoOfStars = iNoOfStars + 3;
            }
        }

        return iNoOfStars;
    }

    void AddScore()
    {
        mobjScore.ScoreAdd(miScoreToAdd);
    }


    bool CanCarUnlock(int iCarIndex)
    {
        bool bUnlock = false;

        foreach(int iCarUnlock in miCarUnlockNeedLevelIndex)
        {
            // Called with the current level number, so this is true only on a milestone level
            // whose mapped car slot still reads '0'.
            if(iCarUnlock == GetLevelNoCurrent() && IsCarLocked(iCarIndex))
            {
                bUnlock = true;
            }
        }
        return bUnlock;
    }

    void UnlockCar()
    {
        
        ShowUserStatus(GetLevelNoCurrent());


       foreach(int iIndex in miCarUnlockNeedLevelIndex)
       {
            // For example, on level 8 with status "11100", slot 3 is '0', so GetNextCarToUnlock
            // returns 3. The status becomes "11110" and AchievementUpdate(1) runs. The slot that
            // gets unlocked is the first '0', not necessarily the mapped one.
            if(iIndex == GetLevelNoCurrent() && IsCarLocked(GetLevelNoCurrent()))
            {
                int i = GetNextCarToUnlock();
                string s = DelegateContainer.getCarUnlockStatus().Remove(i,1);
                s = s.Insert(i,"1");

                DelegateContainer.setsCarUnlockStatus(s);

                AchievementUpdate(i-2);
       
            }

       }     

    } //unlock car

    /// <summary>
    /// Sets the character at iIndex to '1'; iIndex must lie inside the stored string, or Remove
    /// throws.
    /// </summary>
    void AchievementUpdate(int iIndex)
    {
        string strAchievementRetriev;
        strAchievementRetriev = DelegateContainer.getAchievementRetrieved();

        strAchievementRetriev = strAchievementRetriev.Remove(iIndex,1);
        strAchievementRetriev = strAchievementRetriev.Insert(iIndex,"1");


        DelegateContainer.setAchievementRetrieved(strAchievementRetriev);
    }

    /// <summary>
    /// Counts the characters before the first '0', which gives that '0''s index; "1101" gives 2.
    /// </summary>
    int GetNextCarToUnlock()
    {
        int iCarNo = 0;
        char chkCar;
        string strCarStatus = DelegateContainer.getCarUnlockStatus();

        for(int i = 0;i < strCarStatus.Length; i++)
        {
            chkCar = strCarStatus[i];
            if(chkCar.ToString()== "0")
            {
                break;
            }
            else
            {
                iCarNo = iCarNo + 1;
            }
        }

        return iCarNo;
    }

    bool IsCarLocked(int _icarToCheck)
    {
        switch(_icarToCheck)
        {
            case 4:
            _icarToCheck = 2;
            break;

            case 8:
            _icarToCheck = 3;
            break;

            case 12:
            _icarToCheck = 4;
            break;

            case 15:
            _icarToCheck = 5;
            break;

        }

        // Values other than 4, 8, 12 and 15 pass through unchanged and are used directly as the
        // index.
        return DelegateContainer.getCarUnlockStatus()[_icarToCheck] == '0' ? true : false;
    }


    int GetLevelNoCurrent()
    {
       // A scene named "Level_7" gives 7; a name without an underscore followed by an integer
       // throws.
       return int.Parse(Application.loadedLevelName.Split('_')[1]);
    }

    void UnlockNextMission()
    {
        //get current level complete status. all levels are "0" by default
        string strLevelsCompleteCurrent = DelegateContainer.getsLevelCompleted();
        //remove the charachter at the index of next level to unlock
        strLevelsCompleteCurrent = strLevelsCompleteCurrent.Remove(GetNextLevelToUnlock(),1);
        //insert 1 at the next level index indicating it is unlocked
        strLevelsCompleteCurrent = strLevelsCompleteCurrent.Insert(GetNextLevelToUnlock(),"1");
        //send it to the manager
        DelegateContainer.setsLevelComplete(strLevelsCompleteCurrent);
    }

    void ShowUserStatus(int iLevelUnlocked)
    {

        if(CanCarUnlock(iLevelUnlocked))
        {
            GUIActions.mobjActionsUnlockCarMsg();
        }
       
    }

    /// <summary>
    /// Level 7 gives index 8, so level numbers and positions in the completion string line up one
    /// to one.
    /// </summary>
    int GetNextLevelToUnlock()
    {
        int iLevelIndexCurrent = int.Parse(Application.loadedLevelName.Split('_')[1]);

        return iLevelIndexCurrent + 1;
    }

    string LevelTime()
    {
        float iTime;

        // Time.timeSinceLevelLoad is in seconds, so 150 s becomes 2.5 minutes and falls in "2-3
        // min".
        iTime = Time.timeSinceLevelLoad / 60;
        string strTimeRange = string.Empty;

        if(iTime < 1.0f)
        {
            strTimeRange = "0-1 min";
        }
        else if(iTime < 2.0f)
        {
            strTimeRange = "1-2 min";
        }
        else if(iTime < 3.0f)
        {
            strTimeRange = "2-3 min";
        }
        else if(iTime < 4.0f)
        {
            strTimeRange = "3-4 min";
        }
        else if(iTime < 5.0f)
        {
            strTimeRange = "4-5 min";
        }

        // Five minutes or more matches no bucket and returns the empty string.
        return strTimeRange;

    }

    void OnObstacleHit()
    {
    }


}
