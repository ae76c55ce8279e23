/*
 * Sets which buttons a message box shows: enabling it shows the right-side rate-us and select
 * buttons and hides the centred rate-us one.
 */
using UnityEngine;

public class UnlockCarMsgBoxHelper : MonoBehaviour {

    [SerializeField]    private GameObject mobjSelectBtn;
    [SerializeField]    private GameObject mobjRateUsCenterBtn;
    [SerializeField]    private GameObject mobjRateUsRightBtn;
   
    private void OnEnable()
    {
        EnableBtn();
    }

    private void OnDisable()
    {
    }

    private void EnableBtn()
    {
        mobjRateUsRightBtn.SetActive(true);
        mobjRateUsCenterBtn.SetActive(false);
        mobjSelectBtn.SetActive(true);
    }
    /// <summary>
    /// Opposite layout: the centred rate-us button replaces the right one, and select stays visible
    /// in both layouts.
    /// </summary>
    private void DisableBtn()
    {
        mobjRateUsRightBtn.SetActive(false);
        mobjRateUsCenterBtn.SetActive(true);
        mobjSelectBtn.SetActive(true);
    }
}
