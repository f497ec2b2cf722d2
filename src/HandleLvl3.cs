/*
 * Starts the level's timed intro: three seconds in, both buttons are sent moving up, and one
 * second later the helper tutorial is enabled.
 */
using UnityEngine;
using syvefen;
using enemy;

public class HandleLvl3 : MonoBehaviour {

    public MoveIn blueButton;
    public MoveIn redButton;

    public MonoBehaviour helperTutorial;
    // Use this for initialization
    void Start()
    {
        // Invoke finds methods by name, so renaming moveInButtons or startHelper silently stops
        // these calls.
        Invoke("moveInButtons", 3);
        Invoke("startHelper", 4);
    }

    void moveInButtons()
    {
        blueButton.setDirection(MoveIn.Direction.UP);
        redButton.setDirection(MoveIn.Direction.UP);
    }

    void startHelper()
    {
        helperTutorial.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
