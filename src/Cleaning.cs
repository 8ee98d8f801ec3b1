using UnityEngine;

/// <summary>
/// Drives the wipe game of MaskCamera: Init starts a round (nothing wiped yet), and each frame after
/// that MaskCamera.Process reads the finger, until the dust is cleared and faded out.
/// </summary>
public class Cleaning : MonoBehaviour
{
	bool isRunning;

	public void Init()
	{
		MaskCamera.Instance.isCleared = false;
		MaskCamera.Instance.Init();
		isRunning = true;
	}

	void Update()
	{
		if (isRunning)
			MaskCamera.Instance.Process();
	}
}
