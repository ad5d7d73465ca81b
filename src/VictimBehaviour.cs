/*
 * A walking target that becomes a ragdoll when the player touches it. At start every child
 * rigidbody is made kinematic and non-colliding, and the character controller walks it forward
 * each physics step. On the first player contact it stops the controller and animator, hands the
 * body to physics, plays a random sound, and adds scoreValue plus the player's bonus to the score
 * with a floating effect. Leaving a Destroyer trigger removes it half a second later.
 */
using UnityEngine;

public class VictimBehaviour : MonoBehaviour
{
	protected Animator animator;
	protected bool dead = false;
	public AudioClip[] soundList;
	public float moveSpeed;
	protected CharacterController controller;
	protected Component[] rigidbodies;
	public int scoreValue;
	protected virtual void Start()
	{
		animator = gameObject.GetComponent<Animator>();
		rigidbodies = GetComponentsInChildren<Rigidbody>();
		controller = gameObject.GetComponent<CharacterController>();
		// Ragdoll parts stay inert until death so they neither push the walker nor react to hits.
		foreach (Rigidbody rb in rigidbodies)
		{
			rb.detectCollisions = false;
			rb.isKinematic = true;
		}
		dead=false;
	}
	void Update ()
	{
	}
	protected virtual void FixedUpdate()
	{
		if(!dead)
		{
			Vector3 moveDirection = transform.TransformDirection(Vector3.forward);
			// SimpleMove applies gravity and takes speed in units per second, so no deltaTime
			// factor is needed.
			controller.SimpleMove(moveDirection * moveSpeed);
		}
	}
	protected virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && !dead)
		{
			if(controller != null)
			{
				controller.enabled = false;
			}
			// Once dead is set, later player triggers are ignored, so each victim scores only
			// once.
			dead = true;
			animator.enabled = false;
			foreach(Rigidbody rb in rigidbodies)
			{
				rb.detectCollisions = true;
				rb.isKinematic = false;
			}
			PlayRandomSound();
			// e.g. scoreValue 5 with a bonus of 2 adds 7.
			GameController.score += scoreValue + PlayerController.scoreBonus;

			ScoreEffectController.ShowScoreEffect(scoreValue + PlayerController.scoreBonus, transform.position + Vector3.up*1.5f);
		}
	}

	protected void OnTriggerExit(Collider other)
	{
		if (other.tag == "Destroyer")
		{
			Destroy(gameObject, 0.5f);
		}
	}
	protected virtual void PlayRandomSound()
	{
		audio.clip = soundList[Random.Range(0, soundList.Length)];
		audio.pitch = Random.Range(0.8f, 1.1f);
		audio.Play();
	}
}
