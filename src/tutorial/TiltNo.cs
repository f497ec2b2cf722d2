/*
 * A press button that registers with the device input at depth z. A touch or click beginning
 * inside its renderer bounds plays the pressed animation. The matching release calls no() on the
 * parent TiltManager and unregisters, so the button answers only once. Move events are never
 * claimed.
 */
using elsarex;
using UnityEngine;
using Utils;
using GPInterface;

namespace tutorial{

	public class TiltNo :  MonoBehaviour, ITouchInput {
		
		private bool pressed = false;
	
		private Animator animator;
	
		public float z = 0.41f;
		// Use this for initialization
		void Start () {
			ComponentInstances.Instance.MDeviceInput.addTouchReceiver(this, z);
			animator = GetComponentInChildren <Animator>();
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		
		void OnDestroy(){
			// Receivers are removed by z value, so z must not change after Start registers it.
			ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
		}

		public bool touchBegan(Vector3 touchPosition, int fingerID){
			// Only a press that starts inside the renderer's bounds is claimed; returning false
			// leaves the touch to other receivers.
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
			
			// Any release counts once a press was accepted, wherever it ends; clearing pressed
			// stops a second release from calling no().
			if(pressed ){
				GetComponentInParent<TiltManager>().no();
				ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
				pressed = false;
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
		
		public void breakIt(){
		}
		
		public bool mouseMove(Vector3 touchPosition){
			return false;
		}
		
		public bool mouseUp(Vector3 touchPosition){
			if(pressed){
				GetComponentInParent<TiltManager>().no();
				ComponentInstances.Instance.MDeviceInput.removeTouchReceiver(z);
				pressed = false;
				return true;
			}
			return false;
		}
	}
}
