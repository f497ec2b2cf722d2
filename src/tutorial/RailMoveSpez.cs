/*
 * Slides an object left until it passes posTo.x (FADEIN) or right until it passes x = 10
 * (FADEBACK). It then stops and sends TUT_RAIL_IN or TUT_RAIL_OUT through the dispatcher found
 * under the main camera.
 */
using UnityEngine;
using syvefen;

namespace tutorial{
	public class RailMoveSpez : MonoBehaviour {

		public enum Direction{
			FADEIN,
			STAY,
			FADEBACK
		}

		public float speed;
		public float defaultSpeed = 5;
	
		public Vector3 posTo = new Vector3(5, 0, 0);
		EventDispatcher eventDispatcher;
		// Use this for initialization
		void Start () {
			eventDispatcher = Camera.main.GetComponentInChildren<EventDispatcher>();
		}

		public Direction direction = Direction.STAY;



		public void setDirection(Direction direction){
			this.direction = direction;
			go ();
		}
	
		public void go(){
			this.speed = 5;
		}
		
		
		// Update is called once per frame
		void Update () {
			switch(direction){
				case Direction.STAY:
			break;
				case Direction.FADEIN:
					this.transform.Translate(Vector3.left*speed*Time.deltaTime);
					if(this.transform.position.x < posTo.x){
						// Switching to STAY before sending ensures the event fires once per move;
						// Start must have run so eventDispatcher is set.
						direction = Direction.STAY;
						eventDispatcher.sendEvent(new TUT_RAIL_IN(this.gameObject));
					}
			break;
				case Direction.FADEBACK:
					this.transform.Translate(Vector3.right*speed*Time.deltaTime);
					if(this.transform.position.x > 10f){
						direction = Direction.STAY;
						eventDispatcher.sendEvent(new TUT_RAIL_OUT(this.gameObject));
					}
			break;
			}
		}
	}
}
