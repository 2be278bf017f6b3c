// A stand-in for the path animation plug-in that ExternalControlExampleJS drives, which can't be had:
// it moves along its path as a fraction from 0 (the start) to 1 (the end) over a fixed time.
using UnityEngine;

public class PathAnimator : MonoBehaviour
{
	const float duration = 10f;
	public bool playing;
	public float percent;
	private float direction = 1;

	public void Play() { playing = true; }
	public void Pause() { playing = false; }
	public void Seek(float fraction) { percent = fraction; }
	public void Reverse() { direction = -direction; }

	public void Stop() { playing = false; percent = 0; }

	// Stops on reaching either end.
	void Update()
	{
		if (!playing)
			return;
		percent = System.Math.Clamp(percent + direction * Time.deltaTime / duration, 0, 1);
		playing = percent > 0 && percent < 1;
	}
}
