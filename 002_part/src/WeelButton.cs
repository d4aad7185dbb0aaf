using UnityEngine;

/// <summary>
/// Sits beside a UIButton and answers its press by starting or stopping the wheel.
/// </summary>
public class WeelButton : MonoBehaviour
{
	public enum Init
	{
		Start,
		Stop
	}

	public Init init;

	public void SetPress()
	{
		SpinWeelManager.instance.SetState(init);
	}
}
