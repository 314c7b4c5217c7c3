/*
 * Drives the character's Animator through its walking, standing and sitting bool parameters,
 * keeping private copies of them. It also plays the cup-carrying walk, detaches the cup and pauses
 * or resumes animation.
 */
using UnityEngine;

public class GuyAnimation : MonoBehaviour {
    private bool walking = false;
    private bool sitting = true;
    private bool standing = false;

    private Animator animator;

    public GameObject cup;

	
	void Start () {
        animator = GetComponent<Animator>();
	}
	
	
	void Update () {
		
	}

    /// <summary>
    /// Jumps straight to the carrying state rather than going through the parameters.
    /// </summary>
    public void WalkWithCup() {
        animator.Play("walkingWithObject");
        animator.SetBool("standing", false);
    }

    /// <summary>
    /// Stands up only from sitting, so calls while already on foot just keep walking true.
    /// </summary>
    public void Walk() {
        if (sitting == true) {
            standing = true;
            animator.SetBool("standing", true);

            sitting = false;
            animator.SetBool("sitting", false);
        }

        walking = true;
        animator.SetBool("walking", true);
    }

    public void Stop_Walking() {
        walking = false;
        animator.SetBool("walking", false);
    }

    public void Sit_Down() {
        walking = false;
        animator.SetBool("walking", false);
        standing = false;
        animator.SetBool("standing", false);

        sitting = true;
        animator.SetBool("sitting", true);
    }

    /// <summary>
    /// Sets the same parameters as Sit_Down but also forces the sitting state at once, without
    /// waiting for a transition.
    /// </summary>
    public void Sitting() {
        walking = false;
        animator.SetBool("walking", false);
        standing = false;
        animator.SetBool("standing", false);
        sitting = true;
        animator.SetBool("sitting", true);

        animator.Play("sitting");
    }

    public void Stand() {
        standing = true;
        animator.SetBool("standing", true);
    }

    public void Detach_Cup() {
        // Unparents the cup so it stops following the character.
        cup.transform.parent = null;
    }

    public void Freeze() {
        animator.enabled = false;
    }

    public void Thaw() {
        animator.enabled = true;
    }
}
