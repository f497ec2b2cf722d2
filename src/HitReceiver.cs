/*
 * Base class for objects that react to hits. Subclasses implement the four life operations and
 * call strikedRendering to start a hit timer of defaultHitTime seconds. They call verifyRendering
 * every frame to count that timer down and return it to zero.
 */
using UnityEngine;
using Interfaces;
using weapons;

public abstract class HitReceiver : MonoBehaviour, IHitInterface
{
	#region variables
	public Material normalMaterial;
	public Material hitMaterial;
	
	public float hitTimer = 0;
	public float defaultHitTime;

	protected SpriteRenderer spriteRender;
	#endregion
	
	#region IHitInterface
	abstract public void addLife();
	abstract public void subLife();
	abstract public void multiLife(int factor);
	abstract public void divLife(int factor);
	#endregion

	protected void strikedRendering ()
	{
		hitTimer = defaultHitTime;
	}
	
	protected void normalRendering ()
	{
		hitTimer = 0;
	}

	// any animation in collision cases are to be directly implemented in animator
	protected void verifyRendering ()
	{
		if (hitTimer > 0)
		{
			hitTimer -= Time.deltaTime;
			if(hitTimer <= 0)
			{	
				normalRendering();
			}
		}
	}
}
