/*
 * Drives a beam weapon drawn as a row of sprite tiles. Start clones the core object tilesCount
 * times under this object and caches every child Animator. Each Update snaps the beam to the
 * emitter's height and lays the tiles out again. While hit is false it stretches the box collider
 * from the emitter to x = 8. While hit is true it hides tiles lying past the missed marker. shoot
 * needs a valid emitter and arms the beam. stop plays the turn_off animations and reports
 * PROJECTILE_DESTROYED, after which a BeamMissed marker clears hit once it leaves view.
 */
using UnityEngine;
using System.Collections;
using weapons;
using syvefen;
using System.Collections.Generic;


public class BeamHandler : MonoBehaviour {
	
/// <summary>
/// Pairs a game object with a world position; instances are what the onEnter, onExit and onStay
/// callbacks receive.
/// </summary>
public class HitSender{
	
	
	public GameObject sender;
	
	public Vector3 hitPos;
	
	public HitSender(GameObject go, Vector3 pos){
		this.sender = go;
		this.hitPos = pos;
	}
	
}

/// <summary>
/// Update indexes coreTiles from 0 to tilesCount-1, so the list must hold at least this many
/// entries once Start has run.
/// </summary>
const int tilesCount = 24;

public float startedTime;

/// <summary>
/// True for 0.1 seconds after each shoot, then cleared by the noIgnition coroutine.
/// </summary>
public bool ignite = false;

private BoxCollider2D boxCollider2D;

/// <summary>
/// The running noIgnition coroutine, kept so a new shot can cancel the previous timer.
/// </summary>
private IEnumerator stopIgnite;
public float missedSpeed = 20;

public Transform emitter;
public GameObject start;
public GameObject core;
public List<GameObject> coreTiles;
private Animator[] tilesAnimators;

public GameObject end;


public GameObject missed;
private GameObject hitSender;

private WeaponType weaponType = WeaponType.MINUS;

public Vector3 posOriginOffset;
public float scaledDelta = 1;

public Vector3 hitPos;
/// <summary>
/// Cleared by OnDisable and by BeamMissed when the marker goes off-screen; while true, Update clips
/// the tiles at the missed marker.
/// </summary>
public bool hit;

private EventDispatcher eventDispatcher;
    
    
    
    void Awake(){
    boxCollider2D = GetComponent <BoxCollider2D>();

    // Wires the marker back to this handler before any frame runs, since BeamMissed uses the
    // handler in OnBecameInvisible.
    missed.GetComponent <BeamMissed>().setBeamHandler(this);

    }
	
    void Start () {
    eventDispatcher = Camera.main.GetComponent <EventDispatcher>();
    eventDispatcher.getENEMY_Dispatcher().subscribeWillDie(this);

    Vector3 offset = emitter.position + posOriginOffset;

    Vector3 vec = new Vector3(scaledDelta, 0, 0);

    Quaternion rot = core.transform.localRotation;
    
    // Tile i starts at emitter + posOriginOffset + (i * scaledDelta, 0, 0); with scaledDelta 1 the
    // 24 tiles span 23 units.
    for (int i = 0; i < tilesCount; ++i) {

        coreTiles.Add(Instantiate(core));
        coreTiles[i].transform.parent = gameObject.transform;
        coreTiles[i].transform.position = offset;
        offset += vec;

        }

    // Passing true also collects animators on inactive children, so stop can trigger every tile
    // even if some are hidden.
    tilesAnimators = GetComponentsInChildren <Animator>(true);
    
    
	}
	
	
	void Update () {
	// Keeps the beam's own x but follows the emitter vertically each frame.
	Vector3 newPos = transform.position;
    newPos.y = emitter.transform.position.y;
    transform.position = newPos;


    Vector3 offset = emitter.position + posOriginOffset;

    Vector3 vec = new Vector3(scaledDelta, 0, 0);

    Quaternion rot = core.transform.localRotation;


    for (int i = 0; i < tilesCount; ++i) {
        coreTiles[i].transform.position = offset;
        offset += vec;


        // Tiles are only forced visible while the collider is enabled, so after stop disables it
        // Update no longer re-shows them.
        if (!hit) {
            if (boxCollider2D.enabled)
                coreTiles[i].GetComponent <Renderer>().enabled = true;
        }
        else {

            // A tile stays visible up to 0.6 units past the marker. With the marker at x = 3, a
            // tile at 3.5 shows and one at 3.7 is hidden.
            if (coreTiles[i].transform.position.x < missed.transform.position.x + 0.6f)
                coreTiles[i].GetComponent <Renderer>().enabled = true;
            else
                coreTiles[i].GetComponent <Renderer>().enabled = false;
            }

        }

    if (!hit) {

        normalHitBox();

        // The end piece follows the emitter's height only while a hit sender is set;
        // disableHitSender stops this.
        if (hitSender != null) {
            Vector3 newPosEnd = end.transform.position;
            newPosEnd.y = emitter.transform.position.y;
            end.transform.position = newPosEnd;
            }

        }
    else {

        if (hitSender != null) {
            Vector3 newPosEnd = end.transform.position;
            newPosEnd.y = emitter.transform.position.y;
            end.transform.position = newPosEnd;
            }

        }


	}
	
	public void shoot(Transform emitter){
	
    this.emitter = emitter;
	
    gameObject.SetActive(true);
	
    startIgnition();
	
    start.SetActive(true);
	
    Vector3 newPos = transform.position;
    newPos.y = emitter.position.y;
    transform.position = newPos;
    // The marker starts 9 units to the right at emitter height, and BeamMissed then moves it
    // further right each frame.
    missed.transform.position = newPos + (Vector3.right * 9);
	

	
    startedTime = Time.time;
	
    boxCollider2D.enabled = true;
	
	}
	
	private void startIgnition(){
	
	    // Cancelling the older timer keeps it from clearing ignite early during a newer shot.
	    if(stopIgnite != null){
        StopCoroutine(stopIgnite);
        }
	
	    ignite = true;
        stopIgnite = noIgnition();
        StartCoroutine(stopIgnite);
        }
	
    private IEnumerator noIgnition(){
        yield return new WaitForSeconds(0.1f);
        ignite = false;
        }

	public void stop(){

    // tilesAnimators is null until Start runs, so a stop before then does nothing and sends no
    // event.
    if (tilesAnimators == null)
        return;

    boxCollider2D.enabled = false;
	
    int stopHash = Animator.StringToHash("turn_off");
    missed.GetComponent <Renderer>().enabled = false;
    // Turn-off triggers reach the tiles and the end piece only when the start piece is active.
    if (start.activeSelf) {
        start.GetComponent <Animator>().SetTrigger(stopHash);

        foreach(Animator anim in tilesAnimators){
        anim.SetTrigger(stopHash);
        }
		
        if (end.activeSelf) {
            end.GetComponent <Animator>().SetTrigger(stopHash);
            }

        }
		
	
    // The destroyed event is sent whether or not the start piece was active, as long as Start
    // found the dispatcher.
    if (eventDispatcher != null)
        eventDispatcher.sendEvent(new PROJECTILE_DESTROYED(gameObject, weaponType));
        }
	
    #region Collision
	
	/// <summary>
	/// Called from BeamProjectileAnimatorCallBacks when that object is disabled.
	/// </summary>
	public void disableHitSender(){
		hitSender = null;
	}
	
	
	public void onEnter(HitSender wrap){
		
	}
	
	public void onExit(HitSender hitSender){
		
	}
	
	public void onStay(HitSender hitSender){
		
	}

    private void normalHitBox() {

    if (!gameObject.activeSelf)
        return;

    // Width is 8 - emitterX and the centre is emitterX + width/2. For an emitter at x = -4, size.x
    // = 12 and offset.x = 2, so the box runs from -4 to 8.
    float xScale = 8 - emitter.position.x;

    float xOffset = emitter.position.x + xScale/2;

    Vector2 newOffset = new Vector2();

    // Copying the current offset and size first preserves their y values; only x is replaced.
    newOffset = boxCollider2D.offset;
    newOffset.x = xOffset;
	
    Vector2 nsize = new Vector2();
    nsize = boxCollider2D.size;
    nsize.x = xScale;
    boxCollider2D.offset = newOffset;
    boxCollider2D.size = nsize;

    }

    #endregion

	
	
	/// <summary>
	/// Resetting hit here means the next shot starts unclipped.
	/// </summary>
	private void OnDisable(){
        hitSender = null;
        hit = false;
	}

    public void onWillDie(ENEMY_WILLDIE gEvent) {
        
    }

}
