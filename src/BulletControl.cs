/*
 * Moves a player bullet in a straight line and damages anything tagged "enemy" through
 * EnemyControl.hit.
 */
using UnityEngine;


public class BulletControl : MonoBehaviour {
	public Vector3 DirectionMove;
	public float speed;
	public SpriteRenderer _render;
	public GameObject EffDie;
	
	public void Init(Vector2 Pos,Vector3 angles,Vector2 scale=default(Vector2)){
		transform.position=Pos;
		transform.eulerAngles=angles;
		// default(Vector2) is zero, so an omitted scale becomes (1,1).
		if(scale == Vector2.zero){
			scale=Vector2.one;
		}
		transform.localScale=scale;
		// Read after the rotation is set, so angles of (0,0,90) send the bullet along +y.
		DirectionMove=transform.right;

	}

	void Update () {

		if(_render.isVisible){
			transform.position+=DirectionMove*Time.smoothDeltaTime*speed;
		}else{
			// The bullet is removed once its sprite is no longer rendered.
			Destroy(gameObject);
		}


	}

	void OnTriggerEnter2D(Collider2D col ){
		if(col.gameObject.tag=="enemy"){
			col.gameObject.GetComponent<EnemyControl>().hit();
			Destroy(gameObject);
			if(EffDie!=null)
			Instantiate(EffDie,transform.position,Quaternion.identity);
		}

	}

}
