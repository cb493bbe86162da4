/*
 * Coroutine delay measured in real time, so it still elapses when Time.timeScale is zero.
 */
using UnityEngine;
using System.Collections;

public static class MyCouroutine
{
	//realtime version of WaitForSeconds
	public static IEnumerator WaitForRealSeconds(float time)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
	}
}
