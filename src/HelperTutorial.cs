/*
 * Runs the helper-drone tutorial from game events. It counts live red (ANT) and blue (ANTNEG)
 * enemies through spawn and destroy events, and spawns a red or blue helper drone when the first
 * of a color appears with no helper alive, and on each combo mortar or chain event. Every spawned
 * drone is announced with a COMBO_HELPER event. A fired combo launches a signal projectile from
 * the player, and a kill plays the hint's "executed" trigger and enables the wave.
 */
using UnityEngine;
using System.Collections;
using syvefen;
using enemy;
using elsarex;

public class HelperTutorial : MonoBehaviour {

    public GameObject[] helperPrefs;

    GameObject hitObject;

    EventDispatcher eventDispatcher;

    public Transform player;
    public Animator fatHint;
    public GameObject singalProjectile;
    public GameObject redHelperCounter;
    public GameObject blueHelperCounter;

    public int reds = 0;
    public int blues = 0;

    public MonoBehaviour playWave;

    public float spawnRed = 3f;
    public float spawnBlue = 10f;

    bool firstRed=true;
    bool firstBlue=true;
    /// <summary>
    /// Subtracted from the player position so signal projectiles start 0.025 units below it.
    /// </summary>
    Vector3 correct = new Vector3(0, 0.025f, 0);
    // Use this for initialization
    void Start()
    {
        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();

        eventDispatcher.getWEAPON_Dispatcher().subscribeComboFired(gameObject);
        eventDispatcher.getWEAPON_Dispatcher().subscribeComboChain(gameObject);
        eventDispatcher.getWEAPON_Dispatcher().subscribeComboMortar(gameObject);

        eventDispatcher.getENEMY_Dispatcher().subscribeSpawned(this);
        eventDispatcher.getENEMY_Dispatcher().subscribeDestroyed(this);
        eventDispatcher.getENEMY_Dispatcher().subscribeKilled(this);


        // The first red helper appears spawnRed seconds after start, whatever enemies exist then.
        StartCoroutine(firstSpawn(spawnRed, 0));
    }

    IEnumerator firstSpawn(float time, int index)
    {
        yield return new WaitForSeconds(time);
        redHelperCounter = spawnHelper(index);
    }

    void Update()
    {

    }

    GameObject spawnHelper(int caseIndex)
    {
        // Index 0 is the red helper prefab and 1 the blue; both prefabs need a DroneGrabber.
        GameObject drone = (GameObject)Instantiate(helperPrefs[caseIndex]);
        MoveToSceneParent.moveToScene(drone);

        eventDispatcher.sendEvent(new COMBO_HELPER(drone));

        switch (caseIndex)
        {
            case 0:
                // Only the first drone of each color gets firstHelper true; every later one gets
                // false.
                drone.GetComponent<DroneGrabber>().firstHelper = firstRed;
                firstRed = false;
                break;
            case 1:
                drone.GetComponent<DroneGrabber>().firstHelper = firstBlue;
                firstBlue = false;
                break;
        }

        return drone;
    }

    public void onComboFired(COMBO_FIRED gEvent)
    {
        GameObject projectile = Instantiate(singalProjectile, player.position - correct, player.rotation) as GameObject;
        projectile.GetComponent<DroneSignal>().emmiter = player;

        MoveToSceneParent.moveToScene(projectile);
    }

    public void onSpawned(ENEMY_SPAWNED gEvent)
    {
        switch (gEvent.type)
        {
            case EnemyType.ANT:
                reds++;
                // A destroyed helper compares equal to null in Unity, so a new red drone is
                // requested only when none is alive.
                if (reds == 1 && redHelperCounter == null)
                {
                    onComboMortar(null);
                }
                break;
            case EnemyType.ANTNEG:
                blues++;
                if (blues == 1 && blueHelperCounter == null)
                {
                    onComboChain(null);
                }
                break;
        }
    }

    public void onKilled(ENEMY_KILLED gEvent)
    {
        if (fatHint != null)
        {
            fatHint.SetTrigger(Animator.StringToHash("executed"));
        }
        playWave.enabled = true;
    }

    public void onEnemyDestroyed(ENEMY_DESTROYED gEvent)
    {
        switch (gEvent.type)
        {
            case EnemyType.ANT:
                reds--;
                break;
            case EnemyType.ANTNEG:
                blues--;
                break;
        }
    }

    public void onComboMortar(COMBO_MORTAR gEvent)
    {
        // While the wave is running, the spawn waits 1.25 s and is dropped if every red ant is
        // gone by then; before the wave, the drone spawns at once.
        if (playWave.enabled)
        {
            // Started by name, so the coroutine method must keep the name IESpawnRed.
            StartCoroutine("IESpawnRed", 1.25f);
        }
        else
        {
            redHelperCounter = spawnHelper(0);
        }
    }

    IEnumerator IESpawnRed(float time)
    {
        yield return new WaitForSeconds(time);

        if (reds != 0)
        {
            redHelperCounter = spawnHelper(0);
        }
    }

    public void onComboChain(COMBO_CHAIN gEvent)
    {
        StartCoroutine("IESpawnBlue", 1.25f);
    }

    IEnumerator IESpawnBlue(float time)
    {
        yield return new WaitForSeconds(time);

        if (blues != 0)
        {
            blueHelperCounter = spawnHelper(1);
        }
    }
}
