/*
 * Drives the level's combo intro. Start brings in the combo base showing the zero sprite, blinks
 * the counter after 0.75 s and raises the red button after 4 s. Each COMBO_HELPER event schedules
 * moveRest three seconds later, which enables the wave and raises the blue button, and sets the
 * combo reset time to 5.5.
 */
using UnityEngine;
using syvefen;
using enemy;
using weapons;

public class HandleLvl4 : MonoBehaviour {

    public MonoBehaviour playWave;

    public MoveIn moveInComboBase;

    public MoveIn blueButton;
    public MoveIn redButton;

    EventDispatcher events;

    public SpriteRenderer comboButton;
    public Sprite zeroSprite;

    public Animator comboAnimator;

    public ComboCounter comboCounter;
    // Use this for initialization
    void Start()
    {
        events = Camera.main.GetComponent<EventDispatcher>();

        events.getWEAPON_Dispatcher().subscribeComboHelper(gameObject);
        moveInComboBase.enabled = true;
        comboButton.sprite = zeroSprite;
        comboAnimator.enabled = true;
        Invoke("moveRedButton", 4);
        Invoke("blinkCombo", 0.75f);
    }

    void blinkCombo()
    {
        comboCounter.firstHiglightBlink();
    }	
	
    void moveRedButton()
    {
        redButton.setDirection(MoveIn.Direction.UP);
    }

	public void onComboHelper(COMBO_HELPER helper)
    {
        // Every helper event queues its own call, so two events enable the wave and raise the blue
        // button twice.
        Invoke("moveRest", 3);
        comboCounter.resetComboTime = 5.5f;
    }

    public void moveRest()
    {
        playWave.enabled = true;
        blueButton.setDirection(MoveIn.Direction.UP);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
