/*
 * Holds the player's remaining lives. Each attack removes one, replays the hit effects and drives
 * the animator, and reaching zero sends GAME_LOST. On GAME_WON it shows a report sprite chosen by
 * the lives left, writes them into the event, and two seconds later slides the report in.
 */
using UnityEngine;
using syvefen;

public class PlayerLife : MonoBehaviour
{
    public int life = 3;
    EventDispatcher events;

    public SpriteRenderer report;
    public Sprite[] reportSprites;
    Animator camShake;
    public GameObject explosion;
    public GameObject screenVFX;

    void Start()
    {
        events = Camera.main.GetComponent<EventDispatcher>();
        events.getGAMESTATE_Dispatcher().subscribeWon(this.gameObject);
    }

    public void gotAttacked()
    {
        // Ignores attacks after the loss, so GAME_LOST is sent once.
        if (life == 0) return;
        life--;
        
        gameObject.GetComponent<Animator>().SetInteger(Animator.StringToHash("trans"), life);

        // Turning the effect objects off and on again re-triggers them even while still active
        // from the previous hit.
        explosion.SetActive(false);
        explosion.SetActive(true);

        screenVFX.SetActive(false);
        screenVFX.SetActive(true);

        Debug.Log("attack");

        if(life == 0)
            events.sendEvent( new GAME_LOST(this.gameObject) );
    }
    public void onWon(GAME_WON gEvent)
    {
        report.sprite = reportSprites[life];
        gEvent.life = life;

        Invoke("moveReport", 2.0f);
    }

    public void moveReport()
    {
        MoveIn mo = GetComponent<MoveIn>();
        mo.speed = 4;
        mo.finalPos = new Vector3(-4, 0, 0);
        mo.inMove = true;
        mo.setDirection(MoveIn.Direction.RIGHT);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
