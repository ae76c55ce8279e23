using UnityEngine;

public class LevelsCam : MonoBehaviour {

	[SerializeField] private Vector3[] mobjMovePositions;
	private int 	miCurrentIndex;

	void Start()
	{
		miCurrentIndex = 0;
		gameObject.transform.position = mobjMovePositions[0];
	}

	void Update()
	{
		// Each frame the camera eases toward the current stop, offset one unit along its forward
		// axis, closing about 5×deltaTime of the gap.
		gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, mobjMovePositions[miCurrentIndex]+gameObject.transform.forward,Time.deltaTime * 5);
	}

	public void ChangeCamFwd()
	{
		// The index stays on the positions array: the camera stops at either end.
		if (miCurrentIndex < mobjMovePositions.Length - 1)
			miCurrentIndex ++;
	}

	public void ChangeCamRev()
	{
		if (miCurrentIndex > 0)
			miCurrentIndex --;
	}
}
