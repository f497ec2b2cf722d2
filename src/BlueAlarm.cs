/*
 * Activates sig_noo when a collider carrying AntAttributes that is not marked isNegAnt enters this
 * 2D trigger.
 */
using UnityEngine;
using enemy;

public class BlueAlarm : MonoBehaviour {

    public GameObject sig_noo;
    void OnTriggerEnter2D(Collider2D col)
    {
        AntAttributes ant = col.gameObject.GetComponent<AntAttributes>();
        if (ant != null && !ant.isNegAnt)
        {
            sig_noo.SetActive(true);
        }
    }
}
