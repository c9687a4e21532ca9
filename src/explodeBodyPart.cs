using UnityEngine;

public class explodeBodyPart : MonoBehaviour {
public ParticleEmitter smallBoom; //sub explosion instantiate
void OnCollisionEnter2D(Collision2D other)
	{
		Instantiate(smallBoom,transform.position,Quaternion.identity); //give explosion particle
		// Each lost part lowers diesCount. At zero or below, player marks itself dead.
		player.playerer.diesCount--; 
		Destroy(this.gameObject);
	}
}
