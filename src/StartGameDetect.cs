using UnityEngine;

public class StartGameDetect : MonoBehaviour
{
    public GameObject rocket;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // The flag is set before the call so STARTgameDETECTORpressed already sees it. OnMouseDown
        // needs a collider on this object.
        rocket.GetComponent<MAINSCRIPT>().shouldStartGame = true;
        rocket.GetComponent<MAINSCRIPT>().STARTgameDETECTORpressed();
    }
}
