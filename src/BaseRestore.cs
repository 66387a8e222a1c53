/*
 * Returns its object to the pool now or after a delay.
 */
using UnityEngine;

public class BaseRestore : MonoBehaviour {

	public void SetRestoreTime(float time)
	{
		CancelInvoke ();
		Invoke ("Restore", time);
	}

	public void Restore()
	{
		ObjectPool.Instance.Restore (gameObject);
	}
}
