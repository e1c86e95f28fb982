/*
 * Spawns a boss disk that flies at 25 units per second toward the player's position at spawn time,
 * and hurts the player on contact.
 */
using UnityEngine;

public class BulletDiskControl : MonoBehaviour {
	public Rigidbody2D _rig;
	
	public void Init (Vector2 pos) {
		// The position must be set first, because the aim direction is taken from it.
		transform.position=pos;
	if(PlayerControl.Instance!=null)
		_rig.velocity=Vector3.Normalize(PlayerControl.Instance.transform.position-transform.position)*25;
	}

	void OnTriggerEnter2D(Collider2D col ){
		if(col.gameObject.tag=="Player"){
			Destroy(gameObject);
					PlayerControl.Instance.hit();

		}

	}

	void OnBecameInvisible(){
		if(gameObject!=null){
		Destroy(gameObject);
		}
	}
}
