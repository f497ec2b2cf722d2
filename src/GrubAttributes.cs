using UnityEngine;
using Interfaces;
using weapons;

public class GrubAttributes : HitReceiver
{	
	public GrubMove grubMove;

	// Use this for initialization
	void Start ()
	{
		spriteRender = GetComponentInChildren<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		verifyRendering();
	}

	/// <summary>
	/// Every ion hit sends the grub into its HIT orbit.
	/// </summary>
	private void OnTriggerEnter2D (Collider2D col)
	{
		switch(col.gameObject.tag) {
		case "plusIon":
			grubMove.gotHit();
			
			col.gameObject.GetComponentInChildren<Projectile>().hitSucceeded();
			break;
		case "minusIon":
			grubMove.gotHit();
			break;
		case "multiIon":
			grubMove.gotHit();
			break;
		case "divIon":
			// no split flower for now
			break;
		}
	}
	
	public override void addLife ()
	{
		strikedRendering();
	}
	
	public override void subLife ()
	{
		strikedRendering();
	}
	
	public override void multiLife (int factor)
	{
		strikedRendering();
	}
	
	public override void divLife (int factor)
	{
		strikedRendering();
		grubMove.gotHit();
	}
}
