using UnityEngine;


using UnityEngine.UI;



/// <summary>
/// Counts mfMaxTime down in FixedUpdate and shows it as m:ss on this object's Text. When the time
/// drops below zero, the timer clamps it to 0 and raises the obstacle hit action. Its own
/// subscription to that action then stops the timer. On mission done, stars are awarded from the
/// whole seconds left, with one star removed from a 3-star result if a carriage fell. They are
/// written to the stars string only when they beat the stored count. Restart restores the starting
/// time. A steer side change moves the parent between two preset local positions.
/// </summary>
public class Timer : MonoBehaviour
{

    [SerializeField]
    Transform mobjParentPos1;

    [SerializeField]
    Transform mobjParentPos2;

    /// <summary>
    /// The parent and both target positions are captured once in Awake.
    /// </summary>
    Transform mobjTransformParent;
    Vector3 mobjTimerLeftPos;
    Vector3 mobjTimerRightPos;

    int miTargetToBronzTime;

    /// <summary>
    /// Incremented by the carriage fallen action and cleared on restart.
    /// </summary>
    int miNoOfCarriageFallen;

    /// <summary>
    /// Decremented as the countdown runs, so it holds the time remaining, not a fixed limit.
    /// </summary>
    public float mfMaxTime = 50;//in sec
    public int miTargetToGoldTime = 15;
    public int miTargetToSilverTime = 10;

    /// <summary>
    /// Holds a copy of the starting value, taken in Awake, that ResetTimer restores.
    /// </summary>
    float mfUserSetTime = 50;

    float mfTimeLeft;

    bool mbIsAllowedToRun = true;


    void Awake()
    {
        InitializeVar();
    }

    void Start()
    {
        OnSideChanged();
    }


    void FixedUpdate()
    {
        if (mbIsAllowedToRun)
        {
            if (mfMaxTime < 0)
            {
                mfMaxTime = 0;

                // OnMissionFail receives this action and stops the timer, so this branch runs once
                // per run while the Timer is enabled.
                ActionContainer.mobjActionObstacleHit();
                ShowUserTimerText((int)mfMaxTime);
            }
            else
            {
                // update the timer by allowing to decrement the time.
                // neeed to update the time that started at.
                mfMaxTime = mfMaxTime - Time.deltaTime;
                mfTimeLeft = mfMaxTime;
            }
            // Shows whole seconds, truncated. For example, 9.7 shows as 0:09.
            ShowUserTimerText((int)mfMaxTime);
        }
    }

    void ShowUserTimerText(int _iTimeRemain)
    {
        GetComponent<Text>().text = ConvertSecondsToDate(_iTimeRemain);
    }


    /// <summary>
    /// Examples: 75 becomes 1 minute 15 seconds, shown as "1:15", and 5 becomes "0:05". Only the
    /// Minutes and Seconds components are used, so 3725 shows as "2:05".
    /// </summary>
    string ConvertSecondsToDate(int seconds)
    {
        System.TimeSpan t = System.TimeSpan.FromSeconds(seconds);
        string sec;
        // Single-digit seconds are padded to two characters.
        if (t.Seconds <= 9)
            sec = t.Seconds.ToString().PadLeft(2, '0');
        else
            sec = t.Seconds.ToString();

        return t.Minutes + ":" + sec;
    }





    void OnEnable()
    {

        ActionContainer.mobjActionObstacleHit += OnMissionFail;
        ActionContainer.mobjMissionRestart += OnMissionRestart;
        ActionContainer.mobjMissionDone += OnMissionDone;
        ActionContainer.mobjCarriageFallen += OnCarriageFallen;
        GUIActions.mobjActionSteerSideChanged += OnSideChanged;
    }



    void OnDisable()
    {
        ActionContainer.mobjActionObstacleHit -= OnMissionFail;
        ActionContainer.mobjMissionRestart -= OnMissionRestart;
        ActionContainer.mobjMissionDone -= OnMissionDone;
        ActionContainer.mobjCarriageFallen -= OnCarriageFallen;
        GUIActions.mobjActionSteerSideChanged -= OnSideChanged;
    }

    void InitializeVar()
    {
        // Must run before the countdown changes mfMaxTime, so that resets return to the original
        // value.
        mfUserSetTime = mfMaxTime;
        mobjTransformParent = transform.parent;
        mobjTimerLeftPos = mobjParentPos1.localPosition;
        mobjTimerRightPos = mobjParentPos2.localPosition;
    }



    void OnMissionFail()
    {
        StopTimer();
    }
    void OnMissionRestart()
    {
        ResetTimer();
    }

    void OnSideChanged()
    {

        // A left-hand steer side places the timer at the right position, and otherwise at the
        // left.
        if (DelegateContainer.getSteerControlSideIsLhs())
        {
            mobjTransformParent.localPosition = mobjTimerRightPos;
        }
        else
            mobjTransformParent.localPosition = mobjTimerLeftPos;
    }

    void OnMissionDone()
    {
        // Stars are computed from the time remaining at the moment of completion, before the timer
        // stops.
        AddStars();
        StopTimer();
    }


    void OnCarriageFallen()
    {
        miNoOfCarriageFallen++;
    }

    void AddStars()
    {
        // With the defaults, 15 s or more left gives 3 stars, 10 to 14 gives 2, and less gives 1.
        int _iTimeLeft = (int)mfMaxTime;
        int _iStarsToGive = 1;

        if (_iTimeLeft >= miTargetToGoldTime)
        {
            _iStarsToGive = 3;
        }

        else if (_iTimeLeft >= miTargetToSilverTime)
        {
            _iStarsToGive = 2;
        }
        else
        {
            _iStarsToGive = 1;
        }

        // Example: 18 seconds left gives 3 stars, and one fallen carriage reduces that to 2.
        _iStarsToGive = ReducePaneltyStars(_iStarsToGive);

        AddStarsToDB(_iStarsToGive);
    }

    void AddStarsToDB(int _iStarsToGive)
    {
        // The stars string holds one digit per level, indexed by the level number from the scene
        // name. For example, a stored '2' is replaced by a new 3, but a new 1 leaves it unchanged.
        if (_iStarsToGive > int.Parse(DelegateContainer.getNoOfStars()[GetLoadedLevel()].ToString()))
        {
            string s = DelegateContainer.getNoOfStars();
            // Remove and then Insert replaces exactly one digit in place.
            s = s.Remove(GetLoadedLevel(), 1);
            s = s.Insert(GetLoadedLevel(), _iStarsToGive.ToString());
            DelegateContainer.setStarsEarned(s);
        }
    }

    int ReducePaneltyStars(int _iStarsToGive)
    {
        // Only a 3-star result loses a star. A result of 1 or 2 is unaffected by falls.
        if (_iStarsToGive >= 3 && miNoOfCarriageFallen >= 1)
        {
            _iStarsToGive--;
        }

        return _iStarsToGive;
    }

    void StopTimer()
    {

        mbIsAllowedToRun = false;
    }


    /// <summary>
    /// returns the level index.
    /// names are like Level_5. split at "_".
    /// and convert the string to int.
    /// </summary>
    /// <returns></returns>
    int GetLoadedLevel()
    {
        // For example, "Level_5" gives 5. A name without "_" fails at index 1, and a non-numeric
        // part fails in int.Parse.
        return int.Parse((Application.loadedLevelName.Split('_'))[1]);
    }


    void ResetTimer()
    {
        mfMaxTime = mfUserSetTime;
        mbIsAllowedToRun = true;
        // Fall count is cleared so that penalties from an earlier attempt do not carry over.
        miNoOfCarriageFallen = 0;
    }


}
