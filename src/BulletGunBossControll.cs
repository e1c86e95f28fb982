/*
 * Moves a boss gun bullet leftward at a random speed, keeps it facing its velocity, and hurts the
 * player on contact.
 */
using UnityEngine;

public class BulletGunBossControll : MonoBehaviour {
	public Rigidbody2D _rig;
	
	public void Init (Vector2 pos) {
		transform.right=-transform.right;
		transform.position=pos;
		// The integer Random.Range excludes its maximum, so the x speed is a whole number from -30
		// to -6.
		_rig.velocity=new Vector2(Random.Range(-30,-5),0);
	}
	

	void Update () {
		// Points the sprite's right axis along the travel direction.
		transform.right=_rig.velocity;
	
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
