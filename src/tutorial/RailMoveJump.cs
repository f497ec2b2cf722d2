/*
 * Moves an object horizontally toward x targets taken from posTos. setDirection either jumps to a
 * chosen index or advances to the next one, and picks left or right from the current position.
 * Update then translates at speed until the target x is passed and stops. After the last target is
 * reached the component removes itself.
 */
using UnityEngine;
using syvefen;
namespace tutorial{
	public class RailMoveJump : MonoBehaviour {

		public enum Direction{
			STAY,
			JUMP//from one x pos to another
		}

		public float speed;
		public float defaultSpeed = 5;
		/// <summary>
		/// Starting at -1 makes the first parameterless setDirection target posTos[0].
		/// </summary>
		private int index = -1;

		public bool destroy = false;

		public Vector3[] posTos;
		public Vector3 moveDirection;
	
		EventDispatcher eventDispatcher;

		public Direction direction = Direction.STAY;
	
		// Use this for initialization
		void Start () {
			eventDispatcher = Camera.main.GetComponentInChildren<EventDispatcher>();
		}
	
		public void setDirection(Direction direction, int indexPara){
			if(indexPara < 0 || indexPara >= posTos.Length){
				Debug.LogError("invalid index");
				return;
			}
			index = indexPara;
			this.direction = direction;
			moveDirection = getDirection();
			go ();
		}
		
		public void setDirection(Direction direction){
			index++;
			
			// Reaching the last index marks the component for removal on arrival. Later calls
			// return without moving, though index keeps growing.
			if(index == posTos.Length - 1){
				destroy = true;
			}else if(index >= posTos.Length){
				return;
			}
			this.direction = direction;
			moveDirection = getDirection();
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
			case Direction.JUMP:
					// Translate moves in local space, while arrival is judged on world x.
					transform.Translate(moveDirection*speed*Time.deltaTime);
					if(moveDirection == Vector3.left){
						if(transform.position.x < posTos[index].x){
							direction = Direction.STAY;
							if(destroy)
								Destroy(this);
						}
					}else if(moveDirection == Vector3.right){
						if(transform.position.x > posTos[index].x){
							direction = Direction.STAY;
							if(destroy)
								Destroy(this);
						}
					}
			break;

			}
		}

		private Vector3 getDirection(){
			// A target to the right or at the same x gives right. For example, at x = 2 with
			// target 5, dir = -3, so the object moves right.
			float dir = this.transform.position.x - posTos[index].x;
			if(dir > 0 )
				return Vector3.left;

			return Vector3.right;
		}
	}
}
