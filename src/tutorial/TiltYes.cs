/*
 * A press button like TiltNo that calls yes() on the parent TiltManager. It registers at z 0.4,
 * apart from TiltNo's 0.41, and unregisters itself after the first accepted release.
 */
using elsarex;
using UnityEngine;
using Utils;
using GPInterface;

namespace tutorial{
	
	
	public class TiltYes : MonoBehaviour, ITouchInput {
		
		private bool pressed = false;
		
		private Animator animator;
		
		public float z = 0.4f;
		
		// Use this for initialization
		void Start () {
			animator = GetComponentInChildren <Animator>();
			ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this, z);
		}
	
		void OnDestroy(){
			ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	
		    public bool touchBegan(Vector3 touchPosition, int fingerID){
			// Only a press that starts inside the renderer's bounds is claimed and animated.
			if(BoundaryCheck.checkBoundary(this.GetComponent <Renderer>().bounds, touchPosition)){
				animator.SetTrigger(Animator.StringToHash("pressed"));
				pressed = true;
				return true;
			}
			return false;
			
		}
		public bool touchMove(Vector3 touchPosition, int fingerID){
			return false;
		}
		public bool touchEnd(Vector3 touchPosition, int fingerID){
			
			if(pressed ){
				GetComponentInParent<TiltManager>().yes();
				ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
				return true;
			}
			return false;
		}
		public bool mouseDown(Vector3 touchPosition){
			if(BoundaryCheck.checkBoundary(this.GetComponent <Renderer>().bounds, touchPosition)){
				animator.SetTrigger(Animator.StringToHash("pressed"));
				pressed = true;
				return true;
			}
			return false;
			
		}
		
		public bool mouseMove(Vector3 touchPosition){
			return false;
		}
		
		public void breakIt(){
		}
		
		public bool mouseUp(Vector3 touchPosition){
			if(pressed){
				GetComponentInParent<TiltManager>().yes();
				ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
				return true;
			}
			return false;
		}
	
	}
	
}
