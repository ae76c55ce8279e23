/*
 * Sets up one UI element according to its mode, chosen in the inspector, each time it is enabled
 * and whenever ActionContainer.mobjControlChange fires. The next button is hidden from level 20
 * onwards, the level-selection arrows are wired to move the LevelsCam, and the confetti camera is
 * turned on, with its particles stopped on disable. The control-change subscription lasts from
 * Awake until OnDestroy, so it stays active while the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppearOrNot : MonoBehaviour {
	private Image mobjTickImg;
	private static bool mbIsFirstTime = true;
	/// <summary>
	/// The modes SteerTick, GyroTick, LhsTick and RhsTick have no case in SetupAppearance, so they
	/// change nothing.
	/// </summary>
	private enum eDecideMode {nextBtn,SteerTick,GyroTick,LhsTick,RhsTick,LevelNextBtn,LevelPreBtn,Confetti};
	[SerializeField] private eDecideMode meDecideMode;

	[SerializeField] private GameObject mobjNextBtn;

	[SerializeField] private ParticleSystem mobjParticle;
	[SerializeField] private GameObject mobjCam;

	private void Awake () {
		ActionContainer.mobjControlChange += OnContolChanged;
	}

	void OnContolChanged () {
		SetupAppearance ();
	}

	private void OnEnable () {
		SetupAppearance ();
		initVariable();
	}
	private void OnDisable () {
		switch (meDecideMode) {
		case eDecideMode.Confetti:
			StopParticle ();
			break;
		}
	}

	private void StopParticle () {
		mobjParticle.Stop ();
	}

	private int GetLevelNo () {
		return int.Parse (Application.loadedLevelName.Split ('_') [1]);
	}

	void OnDestroy () {
		ActionContainer.mobjControlChange -= OnContolChanged;
	}

	private void SetupAppearance () {
		switch (meDecideMode) {
		case eDecideMode.nextBtn :
			// A scene such as "Level_20" hides the button, and "Level_19" shows it.
			if (Application.loadedLevelName.Contains ("Level") && GetLevelNo () >= 20) {
				mobjNextBtn.SetActive (false);
			} else {
				mobjNextBtn.SetActive (true);
			}
			break;
		case eDecideMode.LevelNextBtn :
			if (Application.loadedLevelName.Contains ("LevelSelection")) {
				// Removing before adding keeps repeated enables from stacking duplicate listeners.
				GetComponent<Button> ().onClick.RemoveListener (ListenerNxtClick);
				GetComponent<Button> ().onClick.AddListener (ListenerNxtClick);
			}
			break;
		case eDecideMode.LevelPreBtn :
			if (Application.loadedLevelName.Contains ("LevelSelection")) {
				GetComponent<Button> ().onClick.RemoveListener (ListenerPreClick);
				GetComponent<Button> ().onClick.AddListener (ListenerPreClick);
			}
			break;
		case eDecideMode.Confetti :
			ShowConfetti ();
			break;
		}
	}

	private void ShowConfetti () {
		mobjCam.SetActive (true);
	}

	private void initVariable () {

	}	

	private void ListenerBtnClick () {
		SetupAppearance ();
	}

	private void ListenerNxtClick () {
		Debug.Log ("next btn Clicked");
		// Uses the first Camera found, which must carry a LevelsCam component.
		FindObjectOfType<Camera> ().gameObject.GetComponent<LevelsCam> ().ChangeCamFwd ();
	}

	private void ListenerPreClick () {
		FindObjectOfType<Camera> ().gameObject.GetComponent<LevelsCam> ().ChangeCamRev ();
	}

	private void AddListener () {
		Button mobjButton = GetComponent<Button>();
		if (mobjButton) {
			mobjButton.onClick.AddListener (()=>{ListenerBtnClick();});
		}
		else {
			Debug.Log ("button is null");
		}
		// Firing the event makes every subscribed AppearOrNot run SetupAppearance again.
		ActionContainer.mobjControlChange ();
	}
}
