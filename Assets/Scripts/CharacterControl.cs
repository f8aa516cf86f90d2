/*
 * Switches a character's Animator between idle and walking through two bool parameters, and can
 * keep a separate head object on the animated head each frame. Start must run before Walk or Idle
 * reach the animator; before that, those calls only record the state.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour {

    public enum CharacterState
    {
        None,
        Walk,
        Idle
    }

    private CharacterState State;
    public GameObject mainEntity;
    public GameObject head;
    public GameObject headIndependent;
    public bool AttachedIndependentHead = false;
    private Animator animator;

    /// <summary>
    /// The parameter names are hashed once here, so each SetBool call skips the string lookup.
    /// </summary>
    private int idleHash = Animator.StringToHash("Idle");
    private int walkHash = Animator.StringToHash("Walking");

    // Use this for initialization
    void Start () 
	{
        animator = this.mainEntity.GetComponent<Animator>();
        animator.SetBool(idleHash, true);
        animator.SetBool(walkHash, false);
	}

    // Update is called once per frame
    void Update()
    {
        if(this.AttachedIndependentHead)
        {
            // Copies position only; the independent head keeps its own rotation.
            this.headIndependent.transform.position = this.head.transform.position;
        }
    }

    public void Walk()
    {
        State = CharacterState.Walk;

        if (animator != null)
        {
            animator.SetBool(idleHash, false);
            animator.SetBool(walkHash, true);
        }
    }

    internal void Idle()
    {
        State = CharacterState.Idle;

        if (animator != null)
        {
            animator.SetBool(idleHash, true);
            animator.SetBool(walkHash, false);
        }
    }
}
