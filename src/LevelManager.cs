/*
 * Tracks how many enemies are alive from enemy events and raises GAME_WON once the last-one flag
 * is set and the count returns to zero. The counter goes up on each incoming event and down on
 * each destroyed event.
 */
using UnityEngine;
using syvefen;

public class LevelManager : MonoBehaviour
{
    public int enemyCounter;
    public bool finalEnemy;

    EventDispatcher eventDispatcher;

    void Start()
    {
        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
        eventDispatcher.getENEMY_Dispatcher().subscribeIncoming(this);
        eventDispatcher.getENEMY_Dispatcher().subscribeDestroyed(this);
        eventDispatcher.getENEMY_Dispatcher().subscribeLastOne(this);
    }

    public void incoming()
    {
        enemyCounter++;
    }

    public void died()
    {
        enemyCounter--;
        wincondition();
    }

    /// <summary>
    /// This is checked only after a death, so the win needs a destroyed event that arrives after
    /// the last-one flag.
    /// </summary>
    public void wincondition()
    {
        if (finalEnemy)
        {
            if (enemyCounter == 0)
            {
                eventDispatcher.sendEvent(new GAME_WON(this.gameObject));
            }
        }
    }

    public void onIncoming(ENEMY_INCOMING gEvent)
    {
        incoming();
    }

    public void onEnemyDestroyed(ENEMY_DESTROYED gEvent)
    {
        died();
    }

    public void onLastOne(ENEMY_LASTONE gEvent)
    {
        finalEnemy = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
