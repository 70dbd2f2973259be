/*
 * Keeps this sky effect at the rocket's x position once the rocket's move flag is set. Ten seconds
 * later it hides the ground and four background objects and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkyEffectFollowRocket : MonoBehaviour
{
    public GameObject rocket;
    public GameObject ground;
    public GameObject back0;
    public GameObject back1;
    public GameObject back2;
    public GameObject back3;
    private Vector3 position;
    
    // Use this for initialization
    void Start()
    {

    }
    
    void FixedUpdate()
    {
        if (rocket.GetComponent<MAINSCRIPT>().move)
        {
            position = transform.position;
            position.x = rocket.transform.position.x;
            transform.position = position;

            // A new TurnOff starts on every fixed step while move holds. The earliest one ends ten
            // seconds after move first held, and destroying this object stops the rest.
            StartCoroutine(TurnOff());
        }
    }

    IEnumerator TurnOff()
    {
        yield return new WaitForSeconds(10f);
        ground.SetActive(false);
        back0.SetActive(false);
        back1.SetActive(false);
        back2.SetActive(false);
        back3.SetActive(false);
        Destroy(gameObject);
    }
}
