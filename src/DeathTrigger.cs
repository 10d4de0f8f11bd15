/*
 * Reacts when an object named Stone enters this trigger while the trigger is on layer 0. The
 * trigger's own name picks a target under its parent. The target either gets its Animator's Death
 * flag set, with a splash and a scream, or has its child rigidbodies released to physics, with a
 * crash sound. Released pieces fall freely for three seconds through the wakeRigidbodies and
 * deactivateRb pair, then are frozen where they lie. Each case first turns off this object's
 * sphere collider, which stops that collider from reporting further entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeathTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Only a collider whose object is named exactly Stone counts. For a trigger name not listed
	/// below, nothing happens beyond the log line.
	/// </summary>
	void OnTriggerEnter(Collider col) 
	{


		if (col.name == "Stone")
		{
			Debug.Log("trigger" + this.name);

			// Layer 0 is Unity's Default layer. A trigger placed on any other layer logs the hit
			// but plays nothing.
			if (this.gameObject.layer == 0)
			{
				switch(this.name)
				{
				// Each case looks for its target at its own path: directly under the parent, or
				// under a child named pilon, root or divan. Moving a figure in the hierarchy
				// therefore means editing its case here.
				case "Tr111": 
					// Disabling the sphere collider before anything else keeps a second stone
					// passing through this sphere from replaying the case.
					this.GetComponent<SphereCollider>().enabled = false;

					GameObject target = this.transform.parent.FindChild("St111").gameObject;
					// The target's Animator must define a bool parameter named Death. It is set to
					// true here and never reset by this script.
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr121": 
					this.GetComponent<SphereCollider>().enabled = false;

					// This figure is looked up one level deeper, under pilon, unlike Tr111, Tr131
					// and Tr141, which look directly under the parent.
					target = this.transform.parent.FindChild("pilon").FindChild("St121").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playWomanScream();
					break;

				case "Tr131": 
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("St131").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr141": 
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("St141").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr211":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St211").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playWomanScream();
					break;

				// Cases whose target is a table object do not animate it. They hand its pieces to
				// physics and play a crash instead of a splash and a scream.
				case "Tr212":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("table21").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;

				case "Tr221":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St221").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr222":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("table22").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;

				case "Tr231":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St231").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr232":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("table23").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;

				case "Tr311":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St311").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr312":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St312").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playWomanScream();
					break;

				case "Tr313":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("table31").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;

				case "Tr321":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St321").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr322":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("St322").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr323":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("root").FindChild("table32").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;

				case "Tr411":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("divan").FindChild("St411").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr412":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("divan").FindChild("St412").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr413":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("divan").FindChild("St413").gameObject;
					target.GetComponent<Animator>().SetBool("Death", true);
					SoundPlay.instance.playSplash();
					VoicePlay.instance.playScream();
					break;

				case "Tr414":
					this.GetComponent<SphereCollider>().enabled = false;

					target = this.transform.parent.FindChild("table41").gameObject;
					wakeRigidbodies(target);
					SoundPlay.instance.playCrash();
					break;
				}

			}
			else
			{
			}

		}
	}

	/// <summary>
	/// GetComponentInChildren&lt;Transform&gt; returns obj's own Transform, and enumerating a
	/// Transform yields only its direct children. So only obj's direct children, except any named
	/// Shadow, are released, and grandchildren stay untouched.
	/// </summary>
	void wakeRigidbodies(GameObject obj)
	{
		foreach (Transform t in obj.GetComponentInChildren<Transform>())
		{
			if (t.name != "Shadow")
			{
				// Every non-Shadow direct child is expected to carry a Rigidbody.
				Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
				r.isKinematic = false;
				// Turning isKinematic off hands the body to the physics engine. WakeUp makes it
				// start simulating right away instead of staying asleep.
				r.WakeUp();
			}
		}

		// The refreeze runs as a coroutine on this trigger's MonoBehaviour, so it keeps going
		// after the collider above has been disabled.
		StartCoroutine(deactivateRb(obj));
	}

	/// <summary>
	/// After three seconds, the same direct children are made kinematic again. The pieces then stay
	/// wherever they came to rest and stop reacting to later collisions.
	/// </summary>
	IEnumerator deactivateRb(GameObject obj)
	{
		// WaitForSeconds counts scaled time, so while the game is paused with timeScale 0 the
		// refreeze waits until play resumes.
		yield return new WaitForSeconds(3F);

		foreach (Transform t in obj.GetComponentInChildren<Transform>())
		{
				if (t.name != "Shadow")
				{
			Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
			r.isKinematic = true;
			r.WakeUp();

				}
		}

		yield return new WaitForSeconds(1F);
	}
}
