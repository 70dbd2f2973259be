/*
 * Places an up-boost pickup above the rocket and gives the rocket an upward kick plus the zoom-out
 * flag when it touches a visible one. Each time the rocket climbs more than 6.5 units past the
 * pickup, FixedUpdate moves it to a new random spot and rerolls whether it shows. firstTime lets
 * each placement pay out only once.
 */
using UnityEngine;

public class UPboost : MonoBehaviour
{
    public GameObject rocket;
    public GameObject theCamera;
    public GameObject soundObject;
    private Vector3 position;
    private int heightAboveRocket;
    private int sideOffset;
    private int visibilityRoll;
    private bool firstTime = true;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (rocket.transform.position.y - 6.5f > transform.position.y)
        {
            GetComponent<Animation>().Play("UPBoosterToOriginalSize");
            heightAboveRocket = Random.Range(11, 18);
            // Integer Range excludes its maximum, so the side offset is -7 to 6 and the height 11
            // to 17.
            sideOffset = Random.Range(-7, 7);
            // Values run 0 to 3 and only 3 shows the pickup, so about one placement in four is
            // visible.
            visibilityRoll = Random.Range(0, 4);

            position = rocket.transform.position;
            position.x += sideOffset;
            position.y += heightAboveRocket;
            transform.position = position;
            firstTime = true;
            if (visibilityRoll == 3)
            {
                GetComponent<SpriteRenderer>().enabled = true;
                transform.GetChild(0).gameObject.SetActive(true);
                GetComponentInChildren<SpriteRenderer>().enabled = true;
                GetComponent<Animation>().Play("UPBoostBorderMove");
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<Animation>().Stop("UPBoostBorderMove");
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // A hidden pickup still moves and collides but gives nothing, because of the sprite check.
        if (collider.CompareTag("Rocket") && firstTime && GetComponent<SpriteRenderer>().enabled == true)
        {
            soundObject.GetComponent<SoundScript>().PlayUPBoost();
            GetComponent<Animation>().Play("UPBoosterFadeOut");
            // Vector2 velocity is stored in the Vector3 field, then written back with 4 added to
            // y.
            position = rocket.GetComponent<Rigidbody2D>().velocity;
            position.y += 4f;
            // The camera size is saved before the zoom flag is raised, so the rocket script has
            // the size from before the zoom.
            rocket.GetComponent<MAINSCRIPT>().orthographicSizeToReturnTo = theCamera.GetComponent<Camera>().orthographicSize;
            rocket.GetComponent<Rigidbody2D>().velocity = position;
            rocket.GetComponent<MAINSCRIPT>().shouldOrthographicallyZoomOut = true;
            firstTime = false;
        }
    }
}
