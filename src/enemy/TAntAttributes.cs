/*
 * Sets up a variant of AntAttributes: Awake fills the six position offsets, the clone list and the
 * die-particle callback, and death spawns the death animation, sends ENEMY_KILLED and then runs
 * the base death handling.
 */
using UnityEngine;
using System.Collections.Generic;
using elsarex;
using syvefen;
using GPInterface;

namespace enemy
{

    public class TAntAttributes : AntAttributes
    {
        public bool dieParticleB;

        void Awake()
        {
                charpos = new[] { 
                    new Vector2(-0.117f, -0.29f), 
                    new Vector2(-0.2f, 0.067f), 
                    new Vector2(-0.275f, 0.441f), 
                    new Vector2(-0.35f, 0.25f),
                    new Vector2(0.15f, 0.7f),
                    new Vector2(-0.45f, 0.65f)
                };

                clone = new List<GameObject>();

                // dieParticleB is read only here in Awake, so changing it later does not switch
                // the callback.
                if (dieParticleB)
                {
                    dieParticle = spawnDieParticle;
                }
                else
                {
                    dieParticle = doNothing;
                }
        }

        // Use this for initialization
        new void Start()
        {
            // Unity calls this hiding Start, so base.Start runs only through the explicit call;
            // bossMoveScript is set before it.
            bossMoveScript = GetComponentInChildren<GAntMove>();
            base.Start();
        }

        public void doNothing()
        {
        }

        public override void aboutToDie()
        {
            MoveToSceneParent.moveToScene((GameObject)Instantiate(deathAnimation, transform.position, transform.localRotation));
            eventDispatcher.sendEvent(new ENEMY_KILLED(gameObject, enemyType));
            handleDeath();
        }

        // Update is called once per frame
        new void Update()
        {

            base.Update();
        }

    }


}
