/*
 * When a collider tagged "Player" enters its trigger, destroys itself and spawns the explosion
 * prefab at its position and rotation, passing it to moveToScene; Unity defers the Destroy, so the
 * transform is still readable.
 */
using UnityEngine;
using elsarex;

public class BeetHead : MonoBehaviour {

    public GameObject explosion;
    public GameObject screenfx1;
    public GameObject screenfx2;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Player") {
            GameObject.Destroy(transform.gameObject);
            GameObject expl = Instantiate (explosion, this.transform.position, this.transform.localRotation) as GameObject;
            expl.moveToScene();

        }
    }


}
