/*
 * Places a random number of OtherOperator markers on free slots, each with a random two-digit
 * percentage and a random message sprite. After that, every 5 to 15 seconds it randomly adds one
 * marker on a free slot or fades one out. positions holds the free slots and operators the spawned
 * objects: a spawn moves a slot from the first list into an object in the second, and a removal
 * puts the slot back.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherOperators : MonoBehaviour {

    public List<Vector3> positions;
    public List<GameObject> operators;

    public GameObject otherOPGO;

    public GameObject parent;


    public Sprite[] spriteZero;
    public Sprite[] spriteTens;

    public Sprite[] messanges;

    // Use this for initialization
	void Start () {

        int opToSpawn = 0;
        int rand = Random.Range(0, 100);

        // The 0–99 roll splits as 5% no markers and no later events at all, 45% zero markers, 30%
        // one, 15% two and 5% three.
        if (rand < 5)
        {
            return;
        }
        if(rand < 50)
        {
            opToSpawn = 0;
        }
        else if(rand < 80)
        {
            opToSpawn = 1;
        }
        else if(rand < 95)
        {
            opToSpawn = 2;
        }
        else
        {
            opToSpawn = 3;
        }

        Debug.Log(opToSpawn);

        for (int i = 0; i < opToSpawn; i++)
        {

            int indexPos = Random.Range(0, positions.Count);
            Vector3 vec3 = positions[indexPos];
            positions.Remove(vec3);

            operators.Add(creatOp(vec3));

        }

        Invoke("randomEvent", Random.Range(5f, 15f));

	}

    GameObject creatOp(Vector3 pos)
    {

        GameObject g = Instantiate(otherOPGO, pos, new Quaternion()) as GameObject;
        g.transform.parent = parent.transform;
        OtherOperator opOP = g.GetComponent<OtherOperator>();

        int percent = Random.Range(0, 100);
        Debug.Log(percent);
        // The roll is 0–99 with 90 excluded. setNumer splits it into digits (47 gives tens 4 and
        // ones 7), so spriteTens and spriteZero need ten entries each.
        while (percent == 90)
        {
            percent = Random.Range(0, 100);
        }

        opOP.setNumer(percent);

        opOP.tens.sprite = spriteTens[opOP.numberTens];
        opOP.zeros.sprite = spriteZero[opOP.numberZero];


        int whichMsg = Random.Range(0, messanges.Length);
        opOP.msg.sprite = messanges[whichMsg];
        
        return g;
    
    }

    void randomDel()
    {
        if (operators.Count == 0)
            return;

        int index = Random.Range(0, operators.Count);
        GameObject g = operators[index];
        operators.Remove(g);
        positions.Add(g.transform.position);
        g.GetComponent<RecursiveFade>().fadeOut();
    
    }

    void randomSpawn()
    {
        if (positions.Count == 0)
            return;
        int indexPos = Random.Range(0, positions.Count);
        Vector3 vec3 = positions[indexPos];
        positions.Remove(vec3);

        operators.Add(creatOp(vec3));
    }

    void randomEvent()
    {
        int i = Random.Range(0, 2);

        switch (i)
        {
            case 0:
                randomSpawn();
                break;
            case 1:
                randomDel();
                break;
        }
        // Invoke calls by method name, so renaming randomEvent would break this self-rescheduling
        // chain.
        Invoke("randomEvent", Random.Range(5f, 15f));

    }

	// Update is called once per frame
	void Update () {
	
	}
}
