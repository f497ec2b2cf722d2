/*
 * Spawns an ant every 15 s and a beetle every 11 s of scaled time at x 9, z -1 and a random whole
 * y from -2 to 2, with a larve attached to some of them.
 */
using UnityEngine;

public class EnemyCreator : MonoBehaviour {
    public GameObject larve;
    public GameObject ant;
    public GameObject ant_neg;
    public GameObject beetle;
    public GameObject beetle_neg;
    float timeAnt;
    float timeBeetle;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        timeAnt += Time.deltaTime;
        if (timeAnt > 15) {
            int typ = Random.Range(0, 10);
            // The timer restarts at 0, dropping any overshoot past the threshold.
            timeAnt = 0;
            GameObject enemy;
            // typ is 0 to 9, so each variant is picked for 5 of 10 values; typ % 3 == 0 holds for
            // 0, 3, 6 and 9.
            if (typ < 5)
                enemy = Instantiate(ant, new Vector3(9.0f, Random.Range(-2, 3), -1.0f), new Quaternion()) as GameObject;
            else
                enemy = Instantiate(ant_neg, new Vector3(9.0f, Random.Range(-2, 3), -1.0f), new Quaternion()) as GameObject;
            if (typ % 3 == 0) {
                GameObject heart = Instantiate(larve, new Vector3(12.0f, Random.Range(-2, 3), -1.0f), new Quaternion()) as GameObject;
                heart.transform.parent = enemy.transform;
                // The spawn position is overridden here: parented to the enemy, the larve sits at
                // local x -2.
                heart.transform.localPosition = new Vector3(-2.0f, 0, 0);
            }
            elsarex.MoveToSceneParent.moveToScene(enemy);
        }

        timeBeetle += Time.deltaTime;
        if (timeBeetle > 11) {
            int typ = Random.Range(0, 10);
            timeBeetle = 0;
            GameObject enemy;
            if (typ < 5)
                enemy = Instantiate(beetle, new Vector3(9.0f, Random.Range(-2, 3), -1.0f), new Quaternion()) as GameObject;
            else
                enemy = Instantiate(beetle_neg, new Vector3(9.0f, Random.Range(-2, 3), -1.0f), new Quaternion()) as GameObject;
            // Beetles carry a larve for 0, 4 and 8, three values of ten.
            if (typ % 4 == 0) {
                GameObject heart = Instantiate(larve, new Vector3(12.0f, 0, -1.0f), new Quaternion()) as GameObject;
                heart.transform.parent = enemy.transform;
                heart.transform.localPosition = new Vector3(-2.0f, 0, 0);
            }
            elsarex.MoveToSceneParent.moveToScene(enemy);
        }
    }
}
