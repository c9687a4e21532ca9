/*
 * Destroys its own GameObject timeOut seconds after Awake (one by default), first detaching
 * children when asked so they outlive it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut;
	public bool detachChildren;

	public TimedObjectDestructor() {
		this.timeOut = 1.0f;
	}

	public virtual void Awake() {
		this.Invoke("DestroyNow", this.timeOut);
	}

	public virtual void DestroyNow() {
		if (this.detachChildren) {
			this.transform.DetachChildren();
		}
		Object.DestroyObject(this.gameObject);
	}
}
