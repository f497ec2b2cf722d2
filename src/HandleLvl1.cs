using UnityEngine;
using syvefen;
using enemy;

/// <summary>
/// Tutorial stage one: reveals the red button a while after an ant spawns.
/// </summary>
public class HandleLvl1 : MonoBehaviour {

    public MoveIn redButton;

    // Use this for initialization
    void Start()
    {
        Camera.main.GetComponent<EventDispatcher>().getENEMY_Dispatcher().subscribeSpawned(this);
    }

    public void onSpawned(ENEMY_SPAWNED gEvent)
    {
        switch (gEvent.type)
        {
            case EnemyType.ANT: // wait to move the red button in, until red ant appears
                // Two-second delay lets the player see the ant before the button moves in; every
                // ant spawn schedules it again.
                Invoke("spawRed", 2);
                break;
        }
    }

    void spawRed()
    {
        redButton.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
