/*
 * Holds a frame number and the lane enemies added for that frame, in insertion order.
 */
using UnityEngine;
using System.Collections.Generic;

public class FrameAttributes {
	public int frame;
	public List<LaneEnemy> laneEnemies;

	public FrameAttributes(int frame) {
		laneEnemies = new List<LaneEnemy>();
		this.frame = frame;
	}

	public void addEnemy(LaneEnemy laneEnemy) {
		laneEnemies.Add(laneEnemy);
	}
}
