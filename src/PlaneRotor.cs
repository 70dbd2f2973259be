/*
 * Drives an obstacle plane that drifts sideways past the rocket, keeps its rotor sprite flapping
 * and is knocked aside on impact. Start and every respawn give the plane and its separate rotor
 * body the same small push, toward +x when the plane is turned a half-turn about Y and toward -x
 * otherwise. Each fixed step sweeps the rotor's Y scale, then calls Respawn or Respawn2 by the
 * rocket's zoom-out flag. Both move the plane back above the rocket once it has fallen past a
 * limit: 21 units below when zoomed out, 6 otherwise. A rocket hit pushes both bodies away and
 * turns gravity on until the next respawn.
 */
using UnityEngine;

public class PlaneRotor : MonoBehaviour
{
    public GameObject mainRotor;
    public GameObject rocket;
    public GameObject soundObject;
    public Vector3 rotorSize;
    public Vector3 startPos;
    /// <summary>
    /// Height in whole units above the rocket for the next placement; it is set only inside a
    /// respawn.
    /// </summary>
    private int heightAboveRocket;
    public Vector3 mainRotorPos;
    public Vector3 backRotorPos;
    /// <summary>
    /// Rotation captured at Start and restored to both plane and rotor on each respawn, so the
    /// facing test after the reset picks the same direction as at Start.
    /// </summary>
    private Quaternion originalRotation;
    /// <summary>
    /// Direction of the rotor scale sweep: true shrinks Y, false grows it.
    /// </summary>
    private bool decrease = true;
    public float force = 75f;
    public float GetAwayForce = 500f;

    // Use this for initialization
    void Start()
    {
        startPos = transform.position;
        originalRotation = transform.rotation;
        // A quaternion y of exactly 1 is a half-turn about the Y axis, so this is true only for a
        // plane placed facing the other way.
        if (transform.rotation.y == 1f)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
            mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
            mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
        }
        // The rotor's offset from the plane, stored so each respawn can put the rotor back in the
        // same spot.
        mainRotorPos = mainRotor.transform.localPosition;
    }
	
	void FixedUpdate () {
        // Y scale sweeps between about 1.05 and -1.05 in steps of 0.15, passing through zero and
        // mirroring the sprite; starting from 1.0 it takes 14 steps to reach -1.1 and turn back.
        if (mainRotor.transform.localScale.y > 1.05f) {
            decrease = true;
        }

        if (mainRotor.transform.localScale.y < -1.05f) {
            decrease = false;
        }

        if (decrease) {
            rotorSize = mainRotor.transform.localScale;
            rotorSize.y -= 0.15f;
            mainRotor.transform.localScale = rotorSize;
        }
        else
        {
            rotorSize = mainRotor.transform.localScale;
            rotorSize.y += 0.15f;
            mainRotor.transform.localScale = rotorSize;
        }

        // Zoomed out uses Respawn's 21-unit limit, otherwise Respawn2's 6-unit limit.
        if (rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut)
        {
            Respawn();
        }
        else
        {
            Respawn2();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Rocket"))
        {
            soundObject.GetComponent<SoundScript>().PlayMetalHit2();
            // Pushes away from the rocket with the vertical part scaled by 0.3; a plane 2 right of
            // and 1 above the rocket gets (2, 0.3) times 500, which is (1000, 150).
            GetComponent<Rigidbody2D>().AddForce(new Vector3(transform.position.x - rocket.transform.position.x, (transform.position.y - rocket.transform.position.y) * 0.3f, 0f) * GetAwayForce);
            mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(transform.position.x - rocket.transform.position.x, (transform.position.y - rocket.transform.position.y) * 0.3f, 0f) * GetAwayForce);
            // Gravity lets the struck plane fall below the respawn limit; each respawn sets it
            // back to zero.
            GetComponent<Rigidbody2D>().gravityScale = 1f;
            mainRotor.GetComponent<Rigidbody2D>().gravityScale = 1f;
        }
    }

    void Respawn()
    {
        // Only a plane more than 21 units below the rocket is moved; otherwise nothing happens.
        // Reached from FixedUpdate the zoom flag is true, so the height below starts at 21 to 30.
        if (transform.position.y < rocket.transform.position.y - 21)
        {
            startPos = rocket.transform.position;
            // Integer Range excludes its maximum, so the plane is placed 21 to 30 units above when
            // zoomed out, else 11 to 20, and 2 to 14 when placed more than 6 units to the side.
            if (rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut == true)
            {
                heightAboveRocket = Random.Range(21, 31);
            }
            else
            {
                heightAboveRocket = Random.Range(11, 21);
            }
            if (transform.rotation.y == 1f)
            {
                // The offset lies between 0 and -10 units, and a result past -6 replaces the
                // zoom-based height chosen above.
                float leftOffset = Random.Range(0f, -10f);
                if (leftOffset < -6)
                {
                    heightAboveRocket = Random.Range(2, 15);
                }
                startPos.x += leftOffset;
            }
            else
            {
                float rightOffset = Random.Range(0f, 10f);
                if (rightOffset > 6)
                {
                    heightAboveRocket = Random.Range(2, 15);
                }
                startPos.x += rightOffset;
            }
            
            startPos.y += heightAboveRocket;
            transform.position = startPos;
            // Both bodies lose velocity, spin and gravity before the fresh push below, so the new
            // drift does not add to motion left over from a hit.
            mainRotor.transform.localPosition = mainRotorPos;
            mainRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            mainRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            GetComponent<Rigidbody2D>().angularVelocity = 0f;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            transform.rotation = originalRotation;
            mainRotor.transform.rotation = originalRotation;
            GetComponent<Rigidbody2D>().gravityScale = 0f;
            mainRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
            // Same facing-dependent push as in Start, read after the rotation has been reset.
            if (transform.rotation.y == 1f)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
                mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
                mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
            }
        }
    }

    void Respawn2()
    {
        // Same placement as Respawn, but it triggers once the plane is only 6 units below the
        // rocket. Reached from FixedUpdate the zoom flag is false, so the height is 11 to 20
        // before any side override.
        if (transform.position.y < rocket.transform.position.y - 6)
        {
            startPos = rocket.transform.position;
            if (rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut == true)
            {
                heightAboveRocket = Random.Range(21, 31);
            }
            else
            {
                heightAboveRocket = Random.Range(11, 21);
            }
            if (transform.rotation.y == 1f)
            {
                float leftOffset = Random.Range(0f, -10f);
                if (leftOffset < -6)
                {
                    heightAboveRocket = Random.Range(2, 15);
                }
                startPos.x += leftOffset;
            }
            else
            {
                float rightOffset = Random.Range(0f, 10f);
                if (rightOffset > 6)
                {
                    heightAboveRocket = Random.Range(2, 15);
                }
                startPos.x += rightOffset;
            }

            startPos.y += heightAboveRocket;
            transform.position = startPos;
            mainRotor.transform.localPosition = mainRotorPos;
            mainRotor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            mainRotor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            GetComponent<Rigidbody2D>().angularVelocity = 0f;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            transform.rotation = originalRotation;
            mainRotor.transform.rotation = originalRotation;
            GetComponent<Rigidbody2D>().gravityScale = 0f;
            mainRotor.GetComponent<Rigidbody2D>().gravityScale = 0f;
            if (transform.rotation.y == 1f)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
                mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(force, -4f, 0f));
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
                mainRotor.GetComponent<Rigidbody2D>().AddForce(new Vector3(-force, -4f, 0f));
            }
        }
    }
}
