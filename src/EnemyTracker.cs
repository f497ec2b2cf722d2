/*
 * On each enemy spawn event, hands the matching sprite and showTime to the EnemyTrackerLane on the
 * lane where the enemy will arrive.
 */
using UnityEngine;
using syvefen;

public class EnemyTracker : MonoBehaviour {

    public GameObject[] lanes;
    public Sprite[] types;
    private EventDispatcher eventDispatcher;
    public float showTime = 1.0f;

	// Use this for initialization
	void Start () {
        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
        eventDispatcher.getENEMY_Dispatcher().subscribeSpawned(this);
	}

    public void onSpawned(ENEMY_SPAWNED gEvent)
    {
        // The event's lane number indexes lanes and its type, cast to int, indexes types, so both
        // arrays must be ordered to match those values.
        lanes[gEvent.lane].GetComponent<EnemyTrackerLane>().incomingSprite(types[(int)gEvent.type], showTime);
    }

	// Update is called once per frame
	void Update () {
	}
}
