// Small replacement for the iTween library (no registry serves it): only MoveTo, which moves the
// object to the point over the time, frame by frame, at an even pace.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;

	/// <summary>
	/// A new move on the same object replaces the one under way.
	/// </summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
		{
			tween = target.AddComponent<iTween>();
		}
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
		tween.elapsed = 0f;
	}

	void Update()
	{
		if (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			transform.position = Vector3.Lerp(from, to, elapsed / duration);
		}
	}
}
