/*
 * Keeps a list of target GameObjects that other components add and remove. getTargets returns the
 * live list itself, so callers see later changes. addTarget accepts duplicates and returns the new
 * count.
 */
using System.Collections.Generic;
using UnityEngine;


public class TargetContainer : MonoBehaviour
{
    private List<GameObject> targetPositions = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

    }

    public int addTarget(GameObject pos)
    {
        targetPositions.Add(pos);
        return targetPositions.Count;
    }

    public void remove(GameObject pos)
    {
        targetPositions.Remove(pos);
    }

    public List<GameObject> getTargets()
    {
        return targetPositions;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
