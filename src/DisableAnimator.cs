/*
 * Turns off whichever of an Animator or a legacy Animation component the object carries, and can
 * remove the object after a 0.1-second delay.
 */
using UnityEngine;

public class DisableAnimator : MonoBehaviour {

	Animator animator;
	Animation animationA;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		animationA = gameObject.GetComponent<Animation>();
	}
	
	public void disableAnimator()
	{
		if (animator != null) {
			animator.enabled = false;
		}
		if (GetComponent<Animation>() != null) {
			animationA.enabled = false;
		}

	}

	public void Suicide()
	{
		Destroy (gameObject , 0.1f);
	}
}
