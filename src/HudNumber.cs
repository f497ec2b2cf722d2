using UnityEngine;

public class HudNumber : MonoBehaviour {

	private int counter;

	public HudDigit[] digits;
	
	//cache objects
	private syvefen.EventDispatcher eventDispatcher;
	private int[] numArray = new int[4];

	// Use this for initialization
	void Start () {
		this.eventDispatcher = Camera.main.GetComponent<syvefen.EventDispatcher>();
		this.eventDispatcher.getENEMY_Dispatcher().subscribeDestroyed(this);
	}
	
	public void setNumber(int number) {
		counter = number;
		
		//render it
		render(counter);
	}

	#region event subscribed
	public void onEnemyDestroyed(syvefen.ENEMY_DESTROYED gEvent) {
		// Each destroyed enemy lowers the shown count by one; render ignores values below 0.
		counter--;
		
		render(counter);
	}
	#endregion

	/** split number up and set it to the dedicted digits LSB first
	 * */
	public void render(int number) {

		// Four digits at most; a value outside 0 to 9999 leaves the previous display in place.
		if (number < 0 || number > 9999) {
			return;
		}

		//try array with 4 idxs
		int factor = 1;
		for(int ii = 0;ii<digits.Length;ii++) {
			// Each later pass divides by 10, for example 1234 becomes 4, 3, 2, 1 with the lowest
			// digit first.
			number = number / factor;
			int digit = number % 10;
			digits[ii].setDigit(digit);
			factor = 10;
		}

	}
	
	void Update () {
	}
}
