/// <summary>
/// Data holder for an enemy tied to a lane index. It has asset paths, a Direction and a probability
/// that the constructor sets.
/// </summary>
public class LaneEnemy{

	public int lane;
	public string assetPath;
	public string alternative;
	public string satellite;
    public float probability = 1f;
	public Direction direction;

	public LaneEnemy(int lane, string assetPath, float prob)
        {
		this.lane = lane;
		this.assetPath = assetPath;
                this.probability = prob;
	}

	public enum Direction{
		NONE,
		STAY,
		RANDOM,
		UP,
		DOWN
	}
}
