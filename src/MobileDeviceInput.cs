/*
 * Input hub that stores itself in ComponentInstances during Awake. Each Update reads the Fire1
 * button and the up/down keys. Button events go to registered touch receivers in ascending zOrder
 * until one returns true. Key state is turned into a ramped value, keyDown, that is pushed to
 * every registered AccelerometerControls each frame. Input-break events from the player dispatcher
 * call breakIt on every receiver except the one at the sender's zOrder. At least one receiver must
 * be registered before the first Update, because the sorted key list is only created by
 * addTouchReceiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using elsarex;

public class MobileDeviceInput : MonoBehaviour
{

    protected bool debug;
    protected syvefen.EventDispatcher eventDispatcher;

    /// <summary>
    /// One receiver per zOrder. Dictionary.Add throws if a second receiver uses a key that is
    /// already taken.
    /// </summary>
    protected Dictionary<float, GPInterface.ITouchInput> touchReceivers;
    /// <summary>
    /// Snapshot of the zOrder keys in ascending order, rebuilt on every add and remove. A lower
    /// zOrder gets the first chance to consume an event.
    /// </summary>
    protected List<float> keyInputRecevierSorted;

    protected List<AccelerometerControls> accelerometerControls = new List<AccelerometerControls>();

    public Vector3 splittPoint;

    public bool shootOptions = true;
    public bool swapPrevOptions = true;
    public bool swapNextOptions = true;

    /// <summary>
    /// Buffers for one frame's touches, keyed by fingerId and split by phase. Each is cleared right
    /// after it is dispatched, so a finger can be added again next frame without a duplicate-key
    /// error.
    /// </summary>
    protected Dictionary<int, Touch> beganC = new Dictionary<int, Touch>();
    protected Dictionary<int, Touch> moveC = new Dictionary<int, Touch>();
    protected Dictionary<int, Touch> endedC = new Dictionary<int, Touch>();

    public GameObject player;

    /// <summary>
    /// Both vectors are set only by calibrate and are read by readAccelerometerInput as fixed
    /// reference angles.
    /// </summary>
    private Vector2 startAccV2;
    private Vector2 refAccV2;
    public float acceloThreshold;

    private void Awake()
    {
        // Registering in Awake makes the hub available before other components run Start and call
        // addTouchReceiver.
        ComponentInstances.Instance.MDeviceInput = this;
    }

    private void OnDestroy() {
        ComponentInstances.Instance.MDeviceInput = null;
    }

    void Start()
    {
        eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();

        eventDispatcher.getPLAYER_Dispatcher().subscribeInputBreak(gameObject);
    }



    public void addTouchReceiver(GPInterface.ITouchInput touchReceiver, float zOrder)
    {
        if (touchReceivers == null) {
            touchReceivers = new Dictionary<float, GPInterface.ITouchInput>();
        }
        touchReceivers.Add(zOrder, touchReceiver);
        // Rebuilt from scratch so the dispatch loops always see the current receivers in ascending
        // zOrder.
        keyInputRecevierSorted = touchReceivers.Keys.ToList<float>();
        keyInputRecevierSorted.Sort();
    }
    public void removeTouchReceiver(float zOrder){
        touchReceivers.Remove(zOrder);
        keyInputRecevierSorted = touchReceivers.Keys.ToList<float>();
        keyInputRecevierSorted.Sort();
    }

    public void addAccelerometerControls(AccelerometerControls controls){
        accelerometerControls.Add(controls);
    }

    public void removeAccelerometerControls(AccelerometerControls controls)
    {
        accelerometerControls.Remove(controls);
    }

    /// <summary>
    /// Takes the averaged acceleration as the resting pose and rotates it 90° about Vector3.left to
    /// form a reference direction. Both are projected onto the y/z plane, with the start vector
    /// negated to match the sign used when reading input.
    /// </summary>
    protected void calibrate() {
        Vector3 oneV = preciseAccelerationV();
        Vector3 twoV = Quaternion.AngleAxis(90, Vector3.left) * oneV;

        startAccV2 = new Vector2(oneV.y * -1, oneV.z * -1);
        refAccV2 = new Vector2(twoV.y, twoV.z );
    }

    void Update()
    {
        readMouseInput();
        readKeyUpDown();
    }

    /// <summary>
    /// Ramps between -30 and 30 while up or down is held, and decays back to 0 after release.
    /// </summary>
    public float keyDown = 0;

    void readMouseInput()
    {
        Vector3 mousePosition = Input.mousePosition;
        Vector3 postionV = ( Camera.main.ScreenToWorldPoint(mousePosition));

        // When the button is first pressed, GetButton is also true, so checking GetButtonDown
        // first makes that frame send mouseDown rather than mouseMove. In the release frame only
        // GetButtonUp is true.
        if (Input.GetButtonDown("Fire1"))
        {
            bool pressRecognized = false;
            // Propagation stops at the first receiver that returns true.
            foreach (float z in keyInputRecevierSorted)
            {
                pressRecognized = touchReceivers[z].mouseDown(postionV);
                if (pressRecognized)
                {
                    break;
                }
            }
        }
        else if (Input.GetButton("Fire1"))
        {
            foreach (float z in keyInputRecevierSorted)
            {
                if (touchReceivers[z].mouseMove(postionV))
                {
                    break;
                }
            }
        }
        else if (Input.GetButtonUp("Fire1"))
        {
            foreach (float z in keyInputRecevierSorted)
            {
                if (touchReceivers[z].mouseUp(postionV))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Groups this frame's touches by phase, then dispatches all Began, then all Moved, then all
    /// Ended events, whatever their order in Input.touches. Stationary and Canceled touches are not
    /// buffered and are never dispatched.
    /// </summary>
    void readTouchInput(){
        if (Input.touchCount == 0)
        {
            return;
        }

        /* summarize all touches by its current phase */
        foreach (Touch t in Input.touches)
        {
            switch (t.phase)
            {
                case TouchPhase.Began:
                    beganC.Add(t.fingerId, t);
                    break;
                case TouchPhase.Moved:
                    moveC.Add(t.fingerId, t);
                    break;
                case TouchPhase.Ended:
                    endedC.Add(t.fingerId, t);
                    break;
            }
        }

        foreach (KeyValuePair<int, Touch> pair in beganC)
        {
            Vector3 postionV = (Vector3)(pair.Value.position);
            postionV = Camera.main.ScreenToWorldPoint(postionV);

            bool touchRecognized = false;

            /*let touchReceivers test their touches in order of their scene overlay »z«*/
            foreach (float z in keyInputRecevierSorted)
            {
                touchRecognized = touchReceivers[z].touchBegan(postionV, pair.Value.fingerId);
                if (touchRecognized)
                {
                    break;
                }
            }
        }
        beganC.Clear();

        foreach (KeyValuePair<int, Touch> pair in moveC)
        {
            Vector3 postionV = (Vector3)(pair.Value.position);
            postionV = Camera.main.ScreenToWorldPoint(postionV);

            foreach (float z in keyInputRecevierSorted)
            {
                if (touchReceivers[z].touchMove(postionV, pair.Value.fingerId))
                {
                    break;
                }
            }
        }
        moveC.Clear();

        foreach (KeyValuePair<int, Touch> pair in endedC)
        {
            Vector3 postionV = (Vector3)(pair.Value.position);
            postionV = Camera.main.ScreenToWorldPoint(postionV);

            foreach (float z in keyInputRecevierSorted)
            {
                if (touchReceivers[z].touchEnd(postionV, pair.Value.fingerId))
                {
                    break;
                }
            }
        }
        endedC.Clear();
    }

    public void onInputBreak(syvefen.PLAYER_BREAk_INPUT gEvent)
    {
        breakItAll(gEvent.zOrder);
    }

    /// <summary>
    /// Uses an exact float comparison, so only a receiver registered at exactly that zOrder is
    /// spared.
    /// </summary>
    public void breakItAll(float exclude)
    {
        foreach (float z in keyInputRecevierSorted)
        {
            if (exclude != z)
            {
                touchReceivers[z].breakIt();
            }
        }
    }

    /// <summary>
    /// The tilt signal is the change in angle to the reference vector since calibration. Values at
    /// or above the threshold are pulled toward zero by the threshold; smaller values pass through
    /// unchanged. Example: threshold 5 turns 12 into 7 and -8 into -3, but 3 stays 3.
    /// </summary>
    void readAccelerometerInput()
    {
        Vector3 accV = preciseAccelerationV();
        Vector2 curAccV2 = new Vector2(accV.y * -1, accV.z * -1);

        float delta = Vector2.Angle(refAccV2, startAccV2) - Vector2.Angle(refAccV2, curAccV2);

        //apply threshold
        if (Mathf.Abs(delta) >= acceloThreshold)
        {
            if (delta > 0)
            {
                delta -= acceloThreshold;
            }
            else if (delta < 0)
            {
                delta += acceloThreshold;
            }
        }

        foreach (AccelerometerControls controls in accelerometerControls)
        {
            controls.receiveAcceloInput(delta);
        }
    }

    /// <summary>
    /// Averages the y axis over this frame's acceleration events. With no events this computes 0/0,
    /// which gives NaN.
    /// </summary>
    float preciseAcceleration() {

        float sum = 0;
        int amount = Input.accelerationEventCount;

        foreach (AccelerationEvent accEvent in Input.accelerationEvents)
        {
            sum += accEvent.acceleration.y;
        }
        return sum / amount;
    }

    /// <summary>
    /// Vector average of this frame's acceleration events. With zero events every component becomes
    /// NaN.
    /// </summary>
    Vector3 preciseAccelerationV()
    {
        Vector3 sum = Vector3.zero;
        int amount = Input.accelerationEventCount;

        foreach (AccelerationEvent accEvent in Input.accelerationEvents)
        {
            sum += accEvent.acceleration;
        }
        return sum / amount;
    }

    /*type safe delegate is easier*/
    delegate void KeyCount();
    KeyCount keyCount;

    /// <summary>
    /// A first press sets ±3, holding adds 15 per second up to ±30, and releasing starts a
    /// 20-per-second return to 0. Example: holding up for 1 s gives 3 + 15 = 18, and after release
    /// it takes 18 / 20 = 0.9 s to reach 0. Up is checked before down, and the release branches run
    /// only when neither key is held or newly pressed. The resulting value is sent to every control
    /// each frame, including when it is 0.
    /// </summary>
    void readKeyUpDown()
    {

        #region ifdoown

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            keyDown = 3;
            // A new press cancels any return toward zero that is still running.
            keyCount = null;
        }
        else if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            keyDown += 15 * Time.deltaTime;
            keyDown = keyDown <= 30 ? keyDown : 30;
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            keyDown = -3;
            keyCount = null;
        }
        else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            keyDown -= 15 * Time.deltaTime;
            keyDown = keyDown >= -30 ? keyDown : -30;
        }
        else if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.W))
        {
            keyCount = countDownKey;
        }
        else if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S))
        {
            keyCount = countUpKey;
        }
        #endregion
        if(keyCount != null)
        {
            // Runs the active decay step once per frame until it sets itself to null.
            keyCount();
        }

        foreach(AccelerometerControls controls in accelerometerControls)
        {
            controls.receiveAcceloInput(keyDown);
        }
    }

    /// <summary>
    /// Clamps at 0 and clears the delegate, so the decay stops once it reaches rest.
    /// </summary>
    void countDownKey() {
        keyDown -= 20 * Time.deltaTime;
        if (keyDown <= 0)
        {
            keyDown = 0;
            keyCount = null;
        }
    }

    /// <summary>
    /// Mirror of countDownKey for negative values that rise back to 0.
    /// </summary>
    void countUpKey() {
        keyDown += 20 * Time.deltaTime;
        if (keyDown >= 0)
        {
            keyDown = 0;
            keyCount = null;
        }
    }
}
