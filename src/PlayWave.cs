/*
 * Builds a whole level from a list of module names and plays it back frame by frame. readData
 * walks the level file from startWave, loading each named module from Resources and shifting its
 * frames by a running offset, so modules play one after another. Integer lines insert a pause
 * before the next module. Update spawns each due frame, passes every new enemy through the
 * tutorial or normal modifier chosen in Start, and sends ENEMY_LASTONE after the final frame.
 */
using UnityEngine;
using System.Collections.Generic;
using syvefen;

public class PlayWave : MonoBehaviour
{
    public float time = 0f;
    int nextFrame;
    public TextAsset bindata;

    public int startWave = 0;

    public GameObject[] assets;

    public bool tutorialLVL = false;
    
    /// <summary>
    /// A hook that runs on every spawned enemy. Start binds it once, so the level type is fixed for
    /// the component's lifetime.
    /// </summary>
    private delegate void ModifyAnt(GameObject d);
    ModifyAnt modifyAnt;

    private List<FrameAttributes> frames;

    public HudNumber hudNumber;

    private EventDispatcher eventDispatcher;

    // Use this for initialization
    void Start()
    {
        if (tutorialLVL)
        {
            modifyAnt = new ModifyAnt(tutorialAnt);
        }
        else 
        {
            modifyAnt = new ModifyAnt(normalAnt);
        }

        frames = new List<FrameAttributes>();

        readData();

        eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
    }
    
    /// <summary>
    /// Gives the spawned enemy an empty dieParticle callback. This needs AntAttributes on the root
    /// object passed in.
    /// </summary>
    void tutorialAnt(GameObject d) 
    {
        enemy.AntAttributes aa = d.GetComponent<enemy.AntAttributes>();
        //delegate:  before die particle
        aa.dieParticle = new enemy.AntAttributes.DieParticle(doNothing);
    }
    void normalAnt(GameObject d) { }
    void doNothing() { }

    // Update is called once per frame
    void Update()
    {

        time += Time.deltaTime;

        if (time >= nextFrame && frames.Count > 0)
        {
            FrameAttributes current = frames[0];
            frames.Remove(current);

            foreach (LaneEnemy e in current.laneEnemies)
            {
                float prob = 0f;
                if (e.probability != 1f)
                    prob = UnityEngine.Random.Range(0f, 1f);
                if (prob >= e.probability)
                    continue;

                enemy.EnemyType t = enemy.EnemyAssetPath.getEnemyType(e.assetPath);

                GameObject go = Instantiate(assets[(int)t], new Vector3(9, (e.lane - 2) * -1, -1f), new Quaternion()) as GameObject;
                elsarex.MoveToSceneParent.moveToScene(go);

                modifyAnt(go);

                eventDispatcher.sendEvent(new ENEMY_SPAWNED(this.gameObject, t, e.lane) );

                if (e.direction != LaneEnemy.Direction.NONE)
                {
                    GAntMove gam = go.GetComponentInChildren<GAntMove>();

                    int dirIndex = 0;
                    switch (e.direction)
                    {

                        case LaneEnemy.Direction.RANDOM:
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
        string [] lines = bindata.text.Split('\n');

        int frameOffset = 0;
        int enemyTotalInLVL = 0;
        int gap = 0;

        // For example, lines A, 5, B with A's totalFrames 20 give A offset 0 and B offset 20 + 5 =
        // 25. Consecutive integer lines do not add up; the last one sets the gap.
        for (int j = startWave; j < lines.Length; j++)
        {
            int fc = 0;
            string moduleName = lines[j];
            bool isInt = int.TryParse(moduleName, out fc);

            if (isInt)
            {
                gap = fc;
            }
            else
            {
                // Module names keep a trailing carriage return from CRLF files, which is trimmed
                // before the lookup.
                TextAsset ta = Resources.Load<TextAsset>("MA_LEVEL/MA_MODULES/" + moduleName.TrimEnd('\r'));

                frameOffset += gap;
                // Frames earlier than the elapsed whole seconds are dropped from this module.
                ModuleToScene.ModuleAttributes m = ModuleToScene.readFromFile(ta, frameOffset, Mathf.FloorToInt(time));

                // The header's totalFrames, not the module's last frame number, sets where the
                // next module starts.
                frameOffset += m.totalFrames;
                gap = 0;

                enemyTotalInLVL += m.totalEnemies;

                frames.AddRange(m.frames);
            }
        }

        hudNumber.setNumber(enemyTotalInLVL);

        // The first loaded frame sets when playback begins.
        nextFrame = frames[0].frame;
    }
}
