// Stand-in for the Shake tween helper: shakes an object's localPosition for a while, then puts it back.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs as coroutines on a helper component added to the shaken object. Shakes that overlap share
/// the rest position taken when the first one started.
/// </summary>
public class Shake : MonoBehaviour {
	Vector3 origin;

	/// <summary>
	/// Moves target's localPosition back and forth by up to amount, speed times a second, fading out
	/// over time seconds, after delay seconds; onStart and onComplete (may be null) run at its start
	/// and end.
	/// </summary>
	public static void Do(GameObject target, Vector3 amount, float speed, float time, float delay, Action onStart, Action onComplete) {
		Shake shake = target.GetComponent<Shake>();
		if (shake == null) {
			shake = target.AddComponent<Shake>();
			shake.origin = target.transform.localPosition;
		}
		shake.StartCoroutine(shake.Run(amount, speed, time, delay, onStart, onComplete));
	}

	IEnumerator Run(Vector3 amount, float speed, float time, float delay, Action onStart, Action onComplete) {
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		if (onStart != null)
			onStart();
		for (float elapsed = 0f; elapsed < time; elapsed += Time.deltaTime) {
			float swing = MathF.Sin(elapsed * speed * 2f * MathF.PI) * (1f - elapsed / time);
			transform.localPosition = new Vector3(origin.x + amount.x * swing, origin.y + amount.y * swing, origin.z + amount.z * swing);
			yield return null;
		}
		transform.localPosition = origin;
		if (onComplete != null)
			onComplete();
	}
}
