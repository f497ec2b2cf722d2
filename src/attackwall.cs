/*
 * Hands an ant from GAntMove to FinalMove once x reaches hitPos, carrying speed over and removing
 * its AntAttributes; at x −8 it calls gotAttacked on the first object tagged "wall", once, guarded
 * by attacked. It destroys itself once no camera renders it.
 */
using UnityEngine;
using enemy;

public class AttackWall : MonoBehaviour {
    GAntMove antMove;
    FinalMove finalMove;
    public float hitPos;
    bool attacked;
    // Use this for initialization
    void Start () {
        antMove = GetComponent<GAntMove> ();
        finalMove = GetComponent<FinalMove> ();
        finalMove.speed = antMove.speed;
    }

    // Update is called once per frame
    void Update () {
        if (transform.position.x <= hitPos && antMove.enabled) {
            finalMove.speed = antMove.speed;
            antMove.enabled = false;
            Destroy (GetComponent<AntAttributes> ());
            finalMove.enabled = true;
        } else if (transform.position.x <= -8 && !attacked) {
            GameObject[] walls = GameObject.FindGameObjectsWithTag ("wall");
            walls [0].GetComponent<PlayerLife> ().gotAttacked ();
            attacked = true;
        }
    }

    void OnBecameInvisible(){
        GameObject.Destroy (gameObject);
    }
}
