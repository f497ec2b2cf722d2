/*
 * Moves right at missedSpeed units per second while matching yReference's height. Once no camera
 * renders it, it clears the handler's hit flag and deactivates itself.
 */
using UnityEngine;

public class BeamMissed : MonoBehaviour {

private BeamHandler beamHandler;

public Transform yReference;

public float missedSpeed = 20;

void OnBecameInvisible(){
      beamHandler.hit = false;
     gameObject.SetActive(false);
}

public void setBeamHandler(BeamHandler beamHandler){
    this.beamHandler = beamHandler;
}

void Update()
{
    transform.Translate(Vector3.right*missedSpeed*Time.deltaTime);
     Vector3 vec = transform.position;
     vec.y = yReference.position.y;
    transform.position = vec;
}
}
