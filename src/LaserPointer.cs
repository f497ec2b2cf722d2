/*
 * Each COMBO_FIRED event spawns a signal projectile just below the player, tells its DroneSignal
 * which transform emitted it, and moves it under the scene parent.
 */
using UnityEngine;
using syvefen;
using elsarex;

public class LaserPointer : MonoBehaviour{
	
	private GameObject hitObject;

	public GameObject target;
	public ComboButton comboButton;
	private EventDispatcher eventDispatcher;
	public Transform player;
	private LaserRenderer laserRenderer;
	/// <summary>
	/// Subtracted from the player position, which places the projectile 0.025 units lower.
	/// </summary>
	private Vector3 correct = new Vector3 (0.0f, 0.025f, 0.0f);
	
	//signal
	public GameObject singalProjectile;
	
	void Start () {
		eventDispatcher = Camera.main.GetComponent<EventDispatcher> ();
		eventDispatcher.getWEAPON_Dispatcher ().subscribeComboFired (gameObject);	
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void onComboFired(COMBO_FIRED gEvent){
		GameObject pj = Instantiate(singalProjectile, player.position - correct, player.rotation) as GameObject;
		pj.GetComponent<DroneSignal>().emmiter = player;
		MoveToSceneParent.moveToScene(pj);
	}
}
