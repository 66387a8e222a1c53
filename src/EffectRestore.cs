/*
 * Each enable schedules a return to the pool after RestoreTime seconds.
 */
using UnityEngine;

public class EffectRestore : BaseRestore {

	public float RestoreTime = 1f;

	void OnEnable()
	{
		Invoke ("Restore", RestoreTime);
	}
}
