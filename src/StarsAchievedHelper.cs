using UnityEngine;






/// <summary>
/// Shows earned stars either on a level button, from saved data, or on the level-complete panel
/// with confetti.
/// </summary>
public class StarsAchievedHelper : MonoBehaviour {

    // where will u be using the script to enable the stars, to think,implement and plane the coding further
    enum eStarDisplayMode
    {
        LevelComplete,
        LevelSelect,
    };

    [SerializeField]
    GameObject[] mobjStars;

    //that u want colored after gaining the star.
    [SerializeField]
    ParticleSystem[] mobjConfetti;

    [SerializeField]
    eStarDisplayMode meStartDisplayMode;

    /// <summary>
    /// used to check for panelty.
    /// </summary>
    int miNoOfCarriageFallen;

    [SerializeField]
    int miLevel;


    void Awake()
    {
        EnableDelegates();
    }

    void OnEnable()
    {


        // The first three children must be the star objects, so at least three children are
        // required.
        for (int i = 0; i < 3; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        switch(meStartDisplayMode)
        {
            case eStarDisplayMode.LevelSelect:
                ShowStars(miLevel);
            break;

            case eStarDisplayMode.LevelComplete:
                DisableStars();
            break;
        }
    }


    void OnDisable()
    {
    }


    void DisableStars()
    {
        for(int i=0;i<mobjStars.Length;i++)
        {
            mobjStars[i].SetActive(false);
            mobjConfetti[i].Stop();
        }
    }

	void OnDestroy () {

        ActionContainer.mobjMissionDone -= OnMissionDone;
        ActionContainer.mobjMissionStart -= OnMissionStart;

    }


    void EnableDelegates()
    {
        ActionContainer.mobjMissionStart += OnMissionStart;
        ActionContainer.mobjMissionDone += OnMissionDone; 
    }





    /// <summary>
    /// on mission done show the stars gained by the user.
    /// </summary>
    void OnMissionDone()
    {
        switch(meStartDisplayMode)
        {
            case eStarDisplayMode.LevelComplete:
                // The short delay lets Timer save the new stars before they are read, because both
                // react to mission done.
                Invoke("ShowStars", 0.2f);
                break;
        }

    }


    void ShowConfetti(int _iCounter)
    {
        mobjConfetti[_iCounter].gameObject.SetActive(true);
        mobjConfetti[_iCounter].Stop();
        mobjConfetti[_iCounter].loop = false;
        mobjConfetti[_iCounter].Play();
    }




    /// <summary>
    /// show the stars that u get after completing level.
    /// aslo show the confetti related to it.
    /// </summary>
    void ShowStars(int _iLevelNo)
    {

        // Star counts are kept one digit per level. A non-digit character makes int.Parse throw.
        int _iStarEarned = int.Parse(DelegateContainer.getNoOfStars()[_iLevelNo].ToString());

        switch (_iStarEarned)
        {
            case 1:
                transform.GetChild(0).gameObject.SetActive(true);
                break;
            case 2:
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).gameObject.SetActive(true);
                break;

            case 3:
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(true);
                break;
        }
    }



    void ShowStars()
    {

        int _iStarEarned = int.Parse(DelegateContainer.getNoOfStars()[GetLoadedLevel()].ToString());

        // This repeats Timer's penalty. miNoOfCarriageFallen is only reset here, because
        // OnCarriageFallen is not subscribed.
        if (_iStarEarned >= 3 && miNoOfCarriageFallen >= 1)
        {
            _iStarEarned--;
        }

        switch (_iStarEarned)
        {
            case 1:
                // One star lights the middle slot and two stars light the outer slots, so the
                // display stays centred.
                mobjStars[1].SetActive(true);

                ShowConfetti(1);
                break;
            case 2:
                mobjStars[0].gameObject.SetActive(true);
                mobjStars[2].gameObject.SetActive(true);

                ShowConfetti(0);
                ShowConfetti(2);
                
                break;

            case 3:
                mobjStars[0].SetActive(true);
                mobjStars[1].SetActive(true);
                mobjStars[2].SetActive(true);


                ShowConfetti(0);
                ShowConfetti(1);
                ShowConfetti(2);
                break;
        }

    }



    void OnCarriageFallen()
    {
        miNoOfCarriageFallen++;
        Debug.Log("carriage fallen are " + miNoOfCarriageFallen);
    }



    void OnMissionStart()
    {
        miNoOfCarriageFallen = 0;
    }


    /// <summary>
    /// returns the level index.
    /// names are like Level_5. split at "_".
    /// and convert the string to int.
    /// </summary>
    /// <returns></returns>
    int GetLoadedLevel()
    {
        // Scene names must contain '_' with a number after it. For example, "Level_5" gives 5.
        return int.Parse((Application.loadedLevelName.Split('_'))[1]);
    }

}
