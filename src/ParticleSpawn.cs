/*
 * Recycles a particle object ahead of the rocket. Whenever the rocket climbs more than 5.5 units
 * past it, the object jumps to a random spot above. Once the rocket's MAINSCRIPT starts moving,
 * the object gets a single downward push.
 */
using UnityEngine;

public class ParticleSpawn : MonoBehaviour {

    public GameObject rocket;
    private int random1;
    private Vector3 position;
    private Vector3 startPos;
    private bool firstPush = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        if (rocket.transform.position.y - 5.5f > transform.position.y)
        {
            startPos = rocket.transform.position;
            int heightAboveRocket = Random.Range(11, 21);
            float sideOffset = Random.Range(-10f, 10f);
            // Spots more than 6 units to the side get a lower height, 2 to 14 instead of 11 to 20.
            if (sideOffset < -6f || sideOffset > 6f)
            {
                heightAboveRocket = Random.Range(2, 15);
            }
            startPos.x += sideOffset;
            startPos.y += heightAboveRocket;
            transform.position = startPos;
        }

        if (rocket.GetComponent<MAINSCRIPT>().move && firstPush)
        {
            // The push times 7 gives a downward force between 280 and 770.
            float push = Random.Range(-40f, -110f);
            GetComponent<Rigidbody2D>().AddForce(new Vector3(0,push * 7,0));
            firstPush = false;
        }
    }
}
