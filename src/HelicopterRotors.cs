/*
 * Drives a physics helicopter that drifts sideways near a rocket, flickers its main rotor and
 * respawns above the rocket once it falls behind. Start records the spawn pose and rotor offsets,
 * then gives the body and both rotor bodies the same sideways push. Each FixedUpdate animates the
 * rotor and runs one of two respawn checks, chosen by a flag on the rocket's MAINSCRIPT. A Rocket
 * or Armor collision knocks the three bodies away from the rocket and turns their gravity on. A
 * respawn restores the start rotation, rotor offsets, zero velocity and zero gravity before
 * pushing again.
 */
using System;
using UnityEngine;

public class HelicopterRotors : MonoBehaviour
{
	public GameObject mainRotor;

	public GameObject backRotor;

	public GameObject rocket;

	public GameObject soundObject;

	/// <summary>
	/// Scratch copy of the main rotor's scale, rewritten each FixedUpdate before it is assigned
	/// back.
	/// </summary>
	public Vector3 rotorSize;

	/// <summary>
	/// Holds the spawn position from Start, then is overwritten with the rocket position plus
	/// random offsets on each respawn.
	/// </summary>
	public Vector3 startPos;

	/// <summary>
	/// Rotor offsets relative to the parent, captured in Start so a respawn can put the rotors back
	/// where they began.
	/// </summary>
	public Vector3 mainRotorPos;

	public Vector3 backRotorPos;

	/// <summary>
	/// Horizontal push given at spawn and at each respawn; its sign comes from the facing, and the
	/// vertical part is always -4.
	/// </summary>
	public float force = 75f;

	/// <summary>
	/// Scale of the knock-back on a hit. Each Armor hit raises it by 500 and nothing here resets
	/// it, so later Rocket and Armor hits push harder.
	/// </summary>
	public float GetAwayForce = 500f;

	private int heightAboveRocket;

	private Quaternion originalRotation;

	/// <summary>
	/// Direction of the rotor scale sweep; true shrinks x by 0.09 per step.
	/// </summary>
	private bool decrease = true;

	private void Start()
	{
		this.backRotor.GetComponent<Rigidbody2D>().AddTorque(500f);
		this.startPos = base.transform.position;
		this.originalRotation = base.transform.rotation;
		// A quaternion y of exactly 1 is a 180° turn about y, the flipped facing, which is pushed
		// toward +x. Any other rotation is pushed toward -x.
		if (base.transform.rotation.y == 1f)
		{
			base.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
			this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
			this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
		}
		else
		{
			base.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
			this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
			this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
		}
		this.mainRotorPos = this.mainRotor.transform.localPosition;
		this.backRotorPos = this.backRotor.transform.localPosition;
	}

	private void FixedUpdate()
	{
		// Above height 700 only this component is destroyed, leaving the helicopter object in the
		// scene with no more rotor animation or respawns. Below that height the object is kept
		// active.
		if (this.rocket.transform.position.y > 700f)
		{
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			base.gameObject.SetActive(true);
		}
		// The x scale sweeps between about +1.2 and -1.2 in steps of 0.09, passing through zero,
		// which mirrors the rotor. One full sweep of 2.4 takes about 27 fixed steps.
		if (this.mainRotor.transform.localScale.x > 1.2f)
		{
			this.decrease = true;
		}
		if (this.mainRotor.transform.localScale.x < -1.2f)
		{
			this.decrease = false;
		}
		if (this.decrease)
		{
			this.rotorSize = this.mainRotor.transform.localScale;
			this.rotorSize.x -= 0.09f;
			this.mainRotor.transform.localScale = this.rotorSize;
		}
		else
		{
			this.rotorSize = this.mainRotor.transform.localScale;
			this.rotorSize.x += 0.09f;
			this.mainRotor.transform.localScale = this.rotorSize;
		}
		// Respawn uses a 21-unit fall-behind margin and Respawn2 a 6-unit one; only one of them is
		// checked each step.
		if (this.rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut)
		{
			this.Respawn();
		}
		else
		{
			this.Respawn2();
		}
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.CompareTag("Rocket"))
		{
			this.soundObject.GetComponent<SoundScript>().PlayMetalHit();
			// Knock-back follows the rocket-to-helicopter vector with y scaled by 0.3. At (5, 2)
			// with the rocket at (0, 0) and GetAwayForce 500, the push is (5, 0.6) × 500 = (2500,
			// 300). The z part is dropped when the Vector3 converts to a Vector2.
			base.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			// With gravity on, the knocked-off helicopter falls until a respawn check finds it
			// below the rocket and sets gravity back to zero.
			base.GetComponent<Rigidbody2D>().gravityScale = 1f;
			this.backRotor.GetComponent<Rigidbody2D>().gravityScale = 1f;
			this.mainRotor.GetComponent<Rigidbody2D>().gravityScale = 1f;
		}
		// Armor hits raise the force before pushing, so the first one pushes with 1000 at the
		// default value, and they play no sound.
		if (collision.collider.CompareTag("Armor"))
		{
			this.GetAwayForce += 500f;
			base.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(base.transform.position.x - this.rocket.transform.position.x, (base.transform.position.y - this.rocket.transform.position.y) * 0.3f, 0f) * this.GetAwayForce);
			base.GetComponent<Rigidbody2D>().gravityScale = 1f;
			this.backRotor.GetComponent<Rigidbody2D>().gravityScale = 1f;
			this.mainRotor.GetComponent<Rigidbody2D>().gravityScale = 1f;
		}
	}

	/// <summary>
	/// Moves the helicopter back above the rocket once it is more than 21 units below it.
	/// </summary>
	private void Respawn()
	{
		if (base.transform.position.y < this.rocket.transform.position.y - 21f)
		{
			this.startPos = this.rocket.transform.position;
			// The int Range upper bound is exclusive. A zoomed-out respawn lands 21–30 units above
			// the rocket; otherwise 11–20 units. The x offset is 0–10 units, away from the
			// direction of travel, and one of more than 6 lands 2–14 units above instead.
			if (this.rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut)
			{
				this.heightAboveRocket = UnityEngine.Random.Range(21, 31);
			}
			else
			{
				this.heightAboveRocket = UnityEngine.Random.Range(11, 21);
			}
			if (base.transform.rotation.y == 1f)
			{
				// Unity's float Range accepts a minimum above the maximum, so this gives a value
				// between -10 and 0.
				float leftOffset = UnityEngine.Random.Range(0f, -10f);
				if (leftOffset < -6f)
				{
					this.heightAboveRocket = UnityEngine.Random.Range(2, 15);
				}
				this.startPos.x += leftOffset;
			}
			else
			{
				float rightOffset = UnityEngine.Random.Range(0f, 10f);
				if (rightOffset > 6f)
				{
					this.heightAboveRocket = UnityEngine.Random.Range(2, 15);
				}
				this.startPos.x += rightOffset;
			}
			// Example: rocket at (100, 50), flipped facing, offset -8, height re-rolled to 5,
			// gives a new position of (92, 55).
			this.startPos.y += this.heightAboveRocket;
			base.transform.position = this.startPos;
			// Offsets, velocities and rotations of the body and both rotors are reset together so
			// the three rigidbodies restart as one. The back rotor gets the same 500 torque as in
			// Start.
			this.mainRotor.transform.localPosition = this.mainRotorPos;
			this.backRotor.transform.localPosition = this.backRotorPos;
			this.mainRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.mainRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.backRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().AddTorque(500f);
			base.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			base.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			base.transform.rotation = this.originalRotation;
			this.mainRotor.transform.rotation = this.originalRotation;
			this.backRotor.transform.rotation = this.originalRotation;
			// Zero gravity undoes the effect of a hit, so the helicopter flies level again.
			base.GetComponent<Rigidbody2D>().gravityScale = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
			this.mainRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
			// The rotation was just restored to its Start value, so this picks the same push
			// direction that Start used.
			if (base.transform.rotation.y == 1f)
			{
				base.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
				this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
				this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
			}
			else
			{
				base.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
				this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
				this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
			}
		}
	}

	private void Respawn2()
	{
		// Same steps as Respawn, but triggered once the helicopter is more than 6 units below the
		// rocket; FixedUpdate calls it when the zoom-out flag is false.
		if (base.transform.position.y < this.rocket.transform.position.y - 6f)
		{
			this.startPos = this.rocket.transform.position;
			if (this.rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut)
			{
				this.heightAboveRocket = UnityEngine.Random.Range(21, 31);
			}
			else
			{
				this.heightAboveRocket = UnityEngine.Random.Range(11, 21);
			}
			if (base.transform.rotation.y == 1f)
			{
				float leftOffset = UnityEngine.Random.Range(0f, -10f);
				if (leftOffset < -6f)
				{
					this.heightAboveRocket = UnityEngine.Random.Range(2, 15);
				}
				this.startPos.x += leftOffset;
			}
			else
			{
				float rightOffset = UnityEngine.Random.Range(0f, 10f);
				if (rightOffset > 6f)
				{
					this.heightAboveRocket = UnityEngine.Random.Range(2, 15);
				}
				this.startPos.x += rightOffset;
			}
			// Example: rocket at (100, 50), unflipped facing, not zoomed, offset 4 and height 15,
			// gives a new position of (104, 65).
			this.startPos.y += this.heightAboveRocket;
			base.transform.position = this.startPos;
			this.mainRotor.transform.localPosition = this.mainRotorPos;
			this.backRotor.transform.localPosition = this.backRotorPos;
			this.mainRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.mainRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.backRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().AddTorque(500f);
			base.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			base.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			base.transform.rotation = this.originalRotation;
			this.mainRotor.transform.rotation = this.originalRotation;
			this.backRotor.transform.rotation = this.originalRotation;
			base.GetComponent<Rigidbody2D>().gravityScale = 0f;
			this.backRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
			this.mainRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
			if (base.transform.rotation.y == 1f)
			{
				base.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
				this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
				this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(this.force, -4f, 0f));
			}
			else
			{
				base.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
				this.mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
				this.backRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-this.force, -4f, 0f));
			}
		}
	}
}
