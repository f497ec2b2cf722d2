/*
 * Makes each horizontal step a leftward move of speed units per second.
 */
using UnityEngine;

/*
 * 
 * Movement control
 * 
 * */

public class GAntMove : AntMove
{	
	#region Runtime methods
	protected override float moveX ()
	{
		return (Vector3.left.x * Time.deltaTime * speed);
	}
	#endregion
}
