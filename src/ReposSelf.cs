/*
 * Records the object's starting position and rotation in Awake, plus a WheelCollider's torque and
 * damping when one is attached. It puts them back whenever the mission-restart event fires while
 * the object is enabled.
 */
using UnityEngine;

public class ReposSelf : MonoBehaviour {

	private Vector3 mobjStartPos;
	private Quaternion mobjStartRotation;
	private float mfStartToruge,mfDamplage;
	
	void Awake()
	{
		InitializeVar ();
	}

	void OnEnable()
	{
		ActionContainer.mobjMissionRestart += RestartMission;
	}
	
	void OnDisable()
	{
		ActionContainer.mobjMissionRestart -= RestartMission;
	}

	/// <summary>
	/// Runs from Awake, so the values captured are the ones the object has when the scene loads.
	/// </summary>
	private void InitializeVar()
	{
		mobjStartPos = transform.position;
		mobjStartRotation = transform.rotation;

		if (IsWheel()) 
		{
			mfStartToruge = GetComponent<WheelCollider>().motorTorque;
            mfDamplage = GetComponent<WheelCollider>().wheelDampingRate;
		}
	}

	private void RestartMission()
	{
		transform.position = mobjStartPos;
		transform.rotation = mobjStartRotation;

		if(IsWheel())
		{
			ReposWheel ();
		}
	}

	private bool IsWheel(){
		if(this.GetComponent<WheelCollider>()!=null)
			return true;
		return false;
	}

	private void ReposWheel()
	{
		if(this.GetComponent<WheelCollider>()!=null)
		{
			this.GetComponent<WheelCollider>().motorTorque = mfStartToruge;
			this.GetComponent<WheelCollider>().wheelDampingRate = mfDamplage;
		}
	}
}
