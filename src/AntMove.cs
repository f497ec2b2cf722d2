/*
 * Moves an ant leftwards and lets hits pause it. Movement lives in a state object in iMovingState:
 * StraightMove runs at 1.5 times speed until x drops below 7, then swaps itself for WaveMove,
 * which follows y = 2·sin(2·piFactor() − startPi). Update advances the state only while
 * moveForward is true; receivedHit clears it and arms stunTimer, which restores it. setSpeedTrait
 * recomputes speed from baseSpeed, an overload bonus and speedUpByCharge.
 */
using UnityEngine;
using enemy;

public class AntMove : MonoBehaviour
{
    public float startPi;
    public int startPiIndex;
    int directionIndex = 0;
    public bool moveForward;
    public float baseSpeed;
    public float speed;
    public float stunTime = 0.2f;
    public float stunTimer;
    public float slowDownPoint = 1.6f;
    public float slowDownAnimation = 0.2f;
    Animator animator;


    public float[] speedUpByCharge;

    IMovingState iMovingState;

    private class PiDirection
    {
        public float[] pos;
        public PiDirection()
        {
            pos = new float[2];
        }
    }

    void Start()
    {

        iMovingState = new StraightMove(this);
        animator = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        // While the ant is stopped, only a running stunTimer brings it back; after stopMoving
        // alone, with stunTimer at 0, it stays still until moveForward is set again.
        if (moveForward)
        {
            iMovingState.onUpdate();
        }
        else if (stunTimer > 0)
        {
            stunTimer -= Time.deltaTime;

            if (stunTimer <= 0)
            {
                stunTimer = 0;
                moveForward = true;
            }
        }
    }

    protected virtual float moveX()
    {
        // Vector3.left.x is −1, so this is the leftward x step for the frame: speed 2 at 60 fps
        // gives about −0.033.
        return Vector3.left.x * Time.deltaTime * speed;
    }

    private class StraightMove : IMovingState
    {
        AntMove antMove;

        public StraightMove(AntMove antMove)
        {
            this.antMove = antMove;
        }

        public void onUpdate()
        {
            antMove.transform.Translate(antMove.speed * Vector3.left * Time.deltaTime * 1.5f);
            // The switch comes where piFactor is 0, so WaveMove starts on the phase held in
            // startPi.
            if (antMove.transform.position.x < 7)
            {
                antMove.iMovingState = new WaveMove(antMove);
            }
        }
    }

    private class WaveMove : IMovingState
    {
        AntMove antMove;

        public WaveMove(AntMove antMove)
        {
            this.antMove = antMove;
        }

        public void onUpdate()
        {
            float posX = antMove.moveX();
            float posY = antMove.functionPosXtoPosY(antMove.transform.position.x + posX);
            antMove.transform.Translate(posX, posY - antMove.transform.position.y, 0f);

            float diff = Mathf.Abs(antMove.transform.position.y);

            if (Mathf.Abs(antMove.transform.position.y) > antMove.slowDownPoint)
            {
                if (antMove.animator.GetCurrentAnimatorStateInfo(0).IsName("walk"))
                {
                    // Slows the walk clip between slowDownPoint and the wave peak of 2: with the
                    // defaults 1.6 and 0.2, |y| 1.8 gives 1 − 0.5·0.2 = 0.9 and |y| 2 gives 0.8.
                    antMove.animator.speed = 1 - ( (diff - antMove.slowDownPoint) / (2f - antMove.slowDownPoint) ) * antMove.slowDownAnimation;
                }
            }
            else
            {
                antMove.animator.speed = 1f;
            }
        }
    }

    /// <summary>
    /// Picks the phase so that at x 7 the wave sits on the ant's rounded row: row 1 with
    /// directionIndex 0 gives π/6, and 2·sin(π/6) = 1; other directionIndex values pick π − π/6,
    /// the same height with the opposite slope. Rows outside −2..2 leave pi at 0.
    /// </summary>
    public float setInMotion()
    {
        int posY = Mathf.RoundToInt(transform.position.y);
        float pi = 0;
        switch (posY)
        {
            case 0:
                pi += directionIndex * Mathf.PI;
                break;
            case 1:
                if (directionIndex == 0)
                {
                    pi = Mathf.PI / 6f;
                }
                else
                {
                    pi = Mathf.PI - Mathf.PI / 6f;
                }
                break;
            case 2:
                pi = Mathf.PI / 2f;
                break;
            case -1:
                if (directionIndex == 0)
                {
                    pi = -(Mathf.PI / 6f);
                }
                else
                {
                    pi = -(Mathf.PI - Mathf.PI / 6f);
                }
                break;
            case -2:
                pi = -(Mathf.PI / 2f);
                break;
        }
        return startPi = -pi;
    }

    private float functionPosXtoPosY(float posXTotal)
    {
        return (2 * Mathf.Sin(2 * piFactor() - startPi));
    }

    private float functionPosXToPi(float posX)
    {
        return ((posX + 5) / 5f * Mathf.PI);
    }

    protected void startPiofYX()
    {
        startPi = (2 * functionPosXToPi(transform.position.x)) - Mathf.Asin(transform.position.y/2) - ((1 - directionIndex) * Mathf.PI / 2);
    }

    protected float piFactor()
    {
        // Grows from 0 at x 7 to π at x 1, so with the factor 2 in functionPosXtoPosY one wave
        // cycle spans 6 units of x.
        return ((7 - transform.position.x) / 12f * 2 * Mathf.PI);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
    }

    public void stopMoving() {
        moveForward = false;
    }

    public virtual void setSpeedTrait(int charges, bool overloaded) {
        float overloadBonus = 0;
        if (overloaded)
            overloadBonus = baseSpeed;

        // With baseSpeed 1, overloaded and speedUpByCharge[3] = 0.5, speed is 1 + 1 + 0.5 = 2.5;
        // charges must index the table.
        speed = baseSpeed + overloadBonus + speedUpByCharge[charges];
    }

    public void setDirectionIndex(int directionIndex) {
        this.directionIndex = directionIndex;
    }

    public virtual void receivedHit() {
        stunTimer = stunTime;
        stopMoving();
    }
}
