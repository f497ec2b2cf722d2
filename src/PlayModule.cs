/*
 * Spawns enemies from a single module file on a timer. Start loads the module through
 * ModuleToScene and shows its enemy total on the HUD. Update accumulates seconds and, once time
 * reaches the head frame's number, removes that frame and spawns each of its enemies that passes
 * its probability roll. It then moves nextFrame to the following frame, or sends ENEMY_LASTONE
 * after the final one.
 */
using UnityEngine;
using System.Collections.Generic;
using syvefen;

public class PlayModule : MonoBehaviour
{
    public float time = 0f;
    int nextFrame;

    public TextAsset bindata;

    public GameObject[] assets;

    private List<FrameAttributes> frames;

    private EventDispatcher eventDispatcher;

    public HudNumber hudNumber;

    void Start()
    {
        frames = new List<FrameAttributes>();
        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();

        readData();
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // At most one frame is handled per Update, and frames are taken in list order, so the
        // schedule follows the order ModuleToScene produced.
        if (time >= nextFrame && frames.Count > 0)
        {
            FrameAttributes current = frames[0];
            frames.Remove(current);

            foreach (LaneEnemy e in current.laneEnemies)
            {
                float prob = 0f;
                // With probability 1 the roll is skipped and prob stays 0, so the enemy always
                // spawns.
                if (e.probability != 1f)
                    prob = UnityEngine.Random.Range(0f, 1f);
                // An enemy spawns only when the drawn value falls below its probability.
                if (prob >= e.probability)
                    continue;

                enemy.EnemyType t = enemy.EnemyAssetPath.getEnemyType(e.assetPath);

                // The asset array is indexed by the enemy type's integer value. Lane maps to
                // height as (lane - 2) * -1, so lane 0 spawns at y 2 and lane 4 at y -2.
                var go = Instantiate(assets[(int)t], new Vector3(9, (e.lane - 2) * -1, -1f), new Quaternion()) as GameObject;

                elsarex.MoveToSceneParent.moveToScene(go);

                eventDispatcher.sendEvent(new ENEMY_SPAWNED(this.gameObject, t, e.lane) );

                if (e.direction != LaneEnemy.Direction.NONE)
                {
                    GAntMove gam = go.GetComponentInChildren<GAntMove>();

                    int dirIndex = 0;
                    switch (e.direction)
                    {

                        case LaneEnemy.Direction.RANDOM:
                            // The integer Range excludes its maximum, giving 0 or 1 with equal
                            // odds.
                            dirIndex = UnityEngine.Random.Range(0, 2);
                            break;

                        case LaneEnemy.Direction.UP:
                            dirIndex = 0;
                            break;

                        case LaneEnemy.Direction.DOWN:
                            dirIndex = 1;
                            break;
                    }

                    gam.setDirectionIndex(dirIndex);
                    gam.setInMotion();
                }


                if (e.satellite != null)
                {
                    GameObject m = Instantiate(Resources.Load(e.satellite, typeof(GameObject)),
                        new Vector3(10, (e.lane - 2) * -1, -1f), new Quaternion()) as GameObject;
                    m.transform.parent = go.transform;
                }

            }

            if (frames.Count > 0)
                nextFrame = frames[0].frame;
            else
                eventDispatcher.sendEvent(new ENEMY_LASTONE(this.gameObject, enemy.EnemyType.INDETERMINATE));
        }
    }

    void readData()
    {
        ModuleToScene.ModuleAttributes m = ModuleToScene
            .readFromFile(bindata, 0, Mathf.FloorToInt(time));
        hudNumber.setNumber(m.totalEnemies);

        frames.AddRange(m.frames);
        nextFrame = frames[0].frame;
    }
}
