/*
 * Runs a boss enemy that slides in from the right, then attacks with a gun, a laser or a disk
 * pattern chosen by indexBoss, and ends the level when its hp runs out. Init must run first: it
 * stores the starting hp, places the boss and plays "start", and the boss keeps moving until
 * FinshInit sets isAttack. hit lowers hp only while isAttack is set and pushes the remaining
 * fraction to the boss hp bar. The attack methods pick animations, and the fire_ methods spawn
 * projectiles or cast the laser ray.
 */
using UnityEngine;

public class BosControl : EnemyControl {
		
	public int indexBoss;

	public GameObject BulletLaser;
	public Transform PosLaser;

	public float hp;
	/// <summary>
	/// Starting hp, copied in Init, used as the denominator of the hp bar fraction.
	/// </summary>
	float hpOri;

	int countattack;

	public GameObject BulletGun;
	public Transform PosGun;

	public Transform PosDisk;
	public GameObject BulletDisk;

	bool isAttack;




	public void Init (int index) {
		hpOri=hp;
		transform.position=new Vector2(13.25f,-2.69f);
		indexBoss=index;

		isAttack=false;
		_ani.Play("start",0,0);
	}


	/// <summary>
	/// Plays the intro clip for the boss type (1 gun, 2 laser, 3 disk) and enables attacking, which
	/// stops the entry movement and lets hits count.
	/// </summary>
	void FinshInit(){
		switch(indexBoss){
		case 1:
			_ani.Play("gun_start",0,0);
			break;
		case 2:
			_ani.Play("laser_start",0,0);
			break;
		case 3:
			_ani.Play("disk_start",0,0);
			break;
		
		}
		isAttack=true;
	}




	void Update () {
		if(!isAttack){
				
			// Moves toward x=3 at 10 units per second, so the 10.25-unit trip from x=13.25 takes
			// about one second.
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(3,-2.69f),10.0f*Time.smoothDeltaTime);

		}
			
	}


	public override void hit() {
		if(isAttack){
			hp--;
			// For example, 20 starting hp after one hit sends 19/20 = 0.95.
			GameMangerControl.Instance._bosshp.ChangeValue(hp/hpOri);
		}


		AudioControl.Instance.OpenSound("enemydie");
			if (hp <= 0) {
				gameObject.layer = LayerMask.NameToLayer ("nothing");
				PlayerControl.Instance.CallWin ();
				// Stores 2 under a key built from the boss index, for example "unlock2" for the
				// laser boss.
				PlayerPrefs.SetInt ("unlock"+indexBoss, 2);
				switch(indexBoss){
				case 1:
					_ani.Play("gun_end",0,0);
					break;
				case 2:
					_ani.Play("laser_end",0,0);
					break;
				case 3:
					_ani.Play("disk_end",0,0);
					break;

				}


			}
	
		}
		

	void AttackLaser(){
		// The integer overload excludes the upper bound, so this yields 0, 1 or 2, one per firing
		// height.
		switch(UnityEngine.Random.Range(0,3)){
		case 0:
			_ani.Play("laser_fire_btm",0,0);
			break;
		case 1:
			_ani.Play("laser_fire_mid",0,0);
			break;
		case 2:
			_ani.Play("laser_fire_top",0,0);
			break;

		}
	}

	void AttackGun(){
		// When no burst is pending, picks 1 to 3 shots and calls itself again after 0.5 to 1
		// second. Each later call plays one "gun_fire" and counts down.
		if(countattack==0){
			countattack=UnityEngine.Random.Range(1,4);
			Invoke("AttackGun",UnityEngine.Random.Range(0.5f,1));
		}else{
	
			countattack--;
			_ani.Play("gun_fire",0,0);
		}
	}

	void AttackDisk(){
		_ani.Play("disk_fire",0,0);
	}

		

	void fire_disk(){
			GameObject _bullet = Instantiate (BulletDisk);
			_bullet.GetComponent<BulletDiskControl> ().Init (PosDisk.position);
			AudioControl.Instance.OpenSound("enemy_fire");

	}


	void fire_gun(){
		GameObject _bullet = Instantiate (BulletGun);
		_bullet.GetComponent<BulletGunBossControll> ().Init (PosGun.position);
		AudioControl.Instance.OpenSound("enemy_fire");

	}
	void fire_laser(){
		GameObject _bullet=Instantiate(BulletLaser);
		LineRenderer _line=_bullet.GetComponent<LineRenderer>();
		_line.SetPosition(0,PosLaser.position);
		// The end point is 20 units along the muzzle's up axis.
		_line.SetPosition(1,PosLaser.transform.position+PosLaser.up*20);
		// Only colliders on the player layer within 20 units are hit, the same length as the drawn line.
		RaycastHit2D _hit=Physics2D.Raycast(PosLaser.transform.position,PosLaser.up,20,1<<LayerMask.NameToLayer("player"));
		AudioControl.Instance.OpenSound("enemy_fire");
		if(_hit.collider!=null){
			Debug.Log("c");
			PlayerControl.Instance.hit();
		}

	}

}
