/*
 * Spins this object and scoreEffect2 in opposite directions with a single torque each when the
 * object starts.
 */
using UnityEngine;

public class ScoreEffectRotation : MonoBehaviour
{
    public GameObject scoreEffect2;

    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody2D>().AddTorque(50f);
        scoreEffect2.GetComponent<Rigidbody2D>().AddTorque(-35f);
    }

    void FixedUpdate()
    {

    }
}
