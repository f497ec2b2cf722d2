/*
 * Lays a chain of segment clones and lighting pieces between posFrom and posTo, shows it for
 * activeTime seconds, then hides it and sends PROJECTILE_DESTROYED. Start clones the segment
 * prefab segmentCount times and fills lighting slots 1 to 5 from slot 0. activateAll arms the
 * timer and calls calcTransForm, which sets the scale from posFrom.y, places segments, has
 * lightingIndex place pieces in random order, and moves the impact. Update repeats the layout each
 * frame only when firstChain is set, and on expiry hides everything and resets prefIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using syvefen;
using weapons;

public class ChainHandler : MonoBehaviour 
{
	public List<GameObject> segments;
	public GameObject segment;
	public GameObject impact;
	/// <summary>
	/// Each lighting array needs at least six slots, because Start writes clones of slot 0 into
	/// slots 1 to 5.
	/// </summary>
	public GameObject[] smallLighting;
	public GameObject[] medLighting;
	public GameObject[] bigLighting ;

	public Vector3 posFrom;
	public Vector2 posTo;
	public float delta = 0.5f;
	public float activeTime = 2.0f;
	/// <summary>
	/// Seconds left to show the chain; Update acts only while it is above zero.
	/// </summary>
	public float activeTimer;

	public bool firstChain;
	public int segmentCount = 0;
	/// <summary>
	/// Index reached by the previous calcTransForm call; the next call enables renderers from
	/// prefIndex - 1 up, and expiry resets it to 1.
	/// </summary>
	int prefIndex = 1;

	private Vector3 scaleV;
	private EventDispatcher eventDispatcher;

	private WeaponType weaponType = WeaponType.DIV;

	void Start ()
	{
		eventDispatcher = Camera.main.GetComponent<EventDispatcher>();

		segments = new List<GameObject>();

		for (int i = 0; i < segmentCount; i ++)
		{
			segments.Add( Instantiate(segment) );
			segments[i].transform.parent = transform;
		}


		for (int i = 0; i < 5; i ++)
		{
			smallLighting[i+1] = Instantiate(smallLighting[0] );
			smallLighting[i+1].transform.parent = transform;

			medLighting[i+1] = Instantiate(medLighting[0] );
			medLighting[i+1].transform.parent = transform;

			bigLighting[i+1] = Instantiate(bigLighting[0] );
			bigLighting[i+1].transform.parent = transform;
		}
	}


	public void activateAll()
	{

		activeTimer = activeTime;
		int index = calcTransForm(true);

		foreach(GameObject go in segments)
		{
			go.SetActive(true);
		}
		impact.SetActive(true);



	}

	int calcTransForm(bool fromActive)
	{
		Vector2 posFromVector = new Vector2(posFrom.x, posFrom.y);
		Vector2 posToToFromVector = posTo - posFromVector;
		// Vector2.Angle is unsigned, 0 to 180, so the sign comes from y to give a rotation of -180
		// to 180 about z.
		float deg = Vector2.Angle(posToToFromVector, Vector2.right);
		if(posToToFromVector.y < 0)
		{
			deg *= -1;
		}
		float angle = Mathf.Deg2Rad * deg;
		float totalDist = posToToFromVector.magnitude;
		Quaternion q = new Quaternion();
		q.eulerAngles = new Vector3(0,0,deg);
		float dist = -0.125f;
		int index = 0;

		scale();
		// Example: posFrom.y 2 gives scale 0.7, so with delta 0.5 segments are 0.35 apart.
		float newDelta = scaleV.x * delta;

		lightingIndex(posFromVector, totalDist, angle, deg, fromActive);


		// Trace for length 1.0 and step 0.35: from -0.125, segments 0, 1, 2 land at 0.225, 0.575,
		// 0.925 and the loop stops with index 3; if segments run out first, index stays on the
		// last one.
		while(dist < totalDist - newDelta)
		{
			dist += newDelta;
			Vector3 adapted = segments[index].transform.position;
			float locY = Mathf.Sin(angle) * dist;
			float locX = Mathf.Cos(angle) * dist;

			segments[index].transform.rotation = q;
			segments[index].transform.position = new Vector3(posFromVector.x + Mathf.Cos(angle) * dist,
			                               posFromVector.y + Mathf.Sin(angle) * dist, 0);

			segments[index].transform.localScale = scaleV;
			if(index < segments.Count -1)
			{
				index ++;
			}else
			{
				break;
			}
		}


		
		// The segment at index goes one step short of posTo, so in the trace segment 3 sits at
		// 0.65; segments must hold at least one entry.
		segments[index].transform.rotation = q;
		segments[index].transform.position = new Vector3(posTo.x - Mathf.Cos(angle) * newDelta,
		                               posTo.y - Mathf.Sin(angle) * newDelta, 0);
		segments[index].transform.localScale = scaleV;

		if(index < segments.Count -1)
			index ++;


		// Only newly reached segments get their renderer enabled; prefIndex starts at 1 so the
		// loop begins at 0, and a first call that places one segment enables it.
		if(index >= prefIndex)
		{
			for(int i = prefIndex -1; i < index; i++)
			{
				segments[i].GetComponent<Renderer>().enabled = true;
			}
		}
		prefIndex = index;

		dist += newDelta/2;
		impact.transform.position = new Vector3(posTo.x ,
		                                        posTo.y, 0);
		return index;
	}

	void lightingIndex(Vector2 posFromVector, float distance, float angle, float deg, bool fromActive)
	{
		float[] steps = new float[]{0.75f, 1.75f, 2.75f};
		List<int> lightList = new List<int>();
		int last = 0;
		float scaleNew = scaleV.x;
		// With posFrom.y from 0 to 2 the scale is 0.7 to 0.85, so the smallest step fits while
		// distance exceeds 1.5 and the loop ends; at scale 0.7, distance 4.0 takes 0.525, 1.225,
		// 1.925, leaving 0.325 and the list 0, 1, 2.
		while(distance > 1.5)
		{

			if(distance >= scaleNew * steps[last])
			{
				distance -= scaleNew * steps[last];
				lightList.Add(last);
			}
			if(last == 2)
			{
				last = 0;
			}else
			{
				last ++;
			}
		}






		int bigADx = 0;
		int medADx = 0;
		int smallADx = 0;
		float lengthTraveld = 0;
		
		Quaternion qNew = new Quaternion();
		qNew.eulerAngles = new Vector3(0,0,deg+90);
		
		int dummy = 0;
		while(lightList.Count != 0)
		{
			dummy ++;
			int rPick = Random.Range(0, lightList.Count);
			int selectedIndex = lightList[rPick];
			lightList.Remove(selectedIndex);
			switch (selectedIndex)
			{
				case 0:
					// Each piece sits at lengthTraveld plus 0.75, 1.25 or 1.75, minus up to 0.5 of
					// jitter, all scaled, then lengthTraveld grows by 1, 2 or 3 times the scale.
					float offs = (0.75f - Random.Range(0.0f, 0.5f)) *scaleNew;
					smallLighting[smallADx].transform.position = new Vector3(posFromVector.x + Mathf.Cos(angle)* (lengthTraveld + offs),
					                                                    posFromVector.y + Mathf.Sin(angle) * (lengthTraveld + offs), 0);
					smallLighting[smallADx].transform.rotation = qNew;
					smallLighting[smallADx].transform.localScale = scaleV;
					if(fromActive){
						smallLighting[smallADx].SetActive(true);
					}
					lengthTraveld += scaleNew;
					smallADx ++;
					break;
				
				case 1:
					offs = (1.25f - Random.Range(0.0f, 0.5f)) *scaleNew;
					medLighting[medADx].transform.position = new Vector3(posFromVector.x + Mathf.Cos(angle)* (lengthTraveld + offs),
					                                                     posFromVector.y + Mathf.Sin(angle) * (lengthTraveld + offs), 0);
					medLighting[medADx].transform.rotation = qNew;
					medLighting[medADx].transform.localScale = scaleV;
					if(fromActive){
						medLighting[medADx].SetActive(true);
					}
					lengthTraveld += 2f* scaleNew;
					medADx ++;
					break;
				
				case 2:
					offs = (1.75f - Random.Range(0.0f, 0.5f)) *scaleNew;
					bigLighting[bigADx].transform.position = new Vector3(posFromVector.x + Mathf.Cos(angle)* (lengthTraveld + offs),
					                                                     posFromVector.y + Mathf.Sin(angle) * (lengthTraveld + offs), 0);
					bigLighting[bigADx].transform.rotation = qNew;
					bigLighting[bigADx].transform.localScale = scaleV;
					if(fromActive){
						bigLighting[bigADx].SetActive(true);
					}

					lengthTraveld += 3f* scaleNew;
					bigADx ++;
					break;

			}
			
		}
		
		
		
	}
	
	void scale()
	{
		float yOfCharge = posFrom.y;//in 0 - 2
		yOfCharge = 2-yOfCharge;
		float scale = 0.7f + (yOfCharge/4 * 0.3f);

		scaleV = new Vector3(scale,scale,1);
	}

	void Update () 
	{
		if(activeTimer > 0)
		{
			// Called each frame so the chain tracks changes to posFrom and posTo; the lighting
			// order and jitter are redrawn each time.
			if(firstChain)
				calcTransForm(false);
			activeTimer -= Time.deltaTime;
			if(activeTimer <= 0)
			{
				activeTimer = 0;

				foreach(GameObject go in segments)
				{
					go.SetActive(false);
					// Renderers are turned off so calcTransForm re-enables them on the next
					// activation.
					go.GetComponent<Renderer>().enabled = false;
				}

				foreach(GameObject go in smallLighting)
				{
					go.SetActive(false);
				}
				foreach(GameObject go in medLighting)
				{
					go.SetActive(false);
				}
				foreach(GameObject go in bigLighting)
				{
					go.SetActive(false);
				}

				impact.SetActive(false);
				this.prefIndex = 1;

				if(eventDispatcher != null)
					eventDispatcher.sendEvent(new PROJECTILE_DESTROYED(this.gameObject, weaponType));
			}


		}
	}
}
