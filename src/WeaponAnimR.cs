/*
 * Plays the held weapon's animations and reports when it can shoot again. Each action clears
 * bShoot, and once the Animation stops playing, Update sets bShoot and sends setShoot(true)
 * upward. The grenade chains pullpin, throw and deploy through timed Invoke calls, and the AWP
 * reload queues two shell-insert sounds and a bolt callback.
 */
using UnityEngine;


public class WeaponAnimR : MonoBehaviour {
	private float preShootTime;
	/// <summary>
	/// False means an animation is pending whose end will trigger setShoot, and true means nothing
	/// is awaited.
	/// </summary>
	bool bShoot = true;
	void Awake(){
		GetComponent<Animation>().Stop();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!bShoot) {
			if(GetComponent<Animation>().isPlaying==false){
				bShoot = true;
				this.gameObject.SendMessageUpwards("setShoot",true);
			}		
		}
	}
	
	public void idle(){
		GetComponent<Animation>().CrossFade("idle");
	}
	public void reload(){
		// The grenade (BOMB) and the AWP, which reloads shell by shell, get special handling.
		if (PlayerRManager.player.curSelectedGun == (int)GUNS.BOMB) {
			bShoot = false;
		} else if (PlayerRManager.player.curSelectedGun == (int)GUNS.AWP) {
			// bShoot stays true during the reload clip, so the end-of-clip check waits until
			// m3draw clears it at 1.5 seconds.
			bShoot = true;
			Invoke("m3Insert",0.1f);
			Invoke("m3Insert",0.6f);
			GetComponent<Animation> ().Play ("reload");
			Invoke("m3draw",1.5f);
		} else {
			bShoot = false;
			GetComponent<Animation>().Play("reload");
		}
	}
	public void draw(){
		if (PlayerRManager.player.curSelectedGun == (int)GUNS.BOMB) {
			DeployBomb ();
		} else {	
			WeaponR w = GameR.weaponManager.GetCurSelectWeapon ();
			// The shooting interval is 22% of the shoot1 clip length, so a 0.5 s clip gives 0.11 s
			// between shots.
			w.SetShootingInterval (GetComponent<Animation> () ["shoot1"].clip.length * 0.22f);
			bShoot = false;
			GetComponent<Animation> ().Play ("draw");
		}
	}
	public void shoot1(){
		if (PlayerRManager.player.curSelectedGun == (int)GUNS.BOMB) {
			PullinBomb ();			
		} else {			
			bShoot = false;
			GetComponent<Animation> ().Stop ();
			GetComponent<Animation> () ["shoot1"].speed = 1f;
			GetComponent<Animation> ().Play ("shoot1");
		}
	}
	public void shoot1Loop(){
	}
	public void shootFast(){
		if(GetComponent<Animation>().IsPlaying("shootfast")){
			return;
		}
		// PingPong plays the clip back and forth at 2.5x speed until another clip replaces it. The
		// early return above keeps repeated calls from restarting it.
		GetComponent<Animation>()["shootfast"].wrapMode = WrapMode.PingPong;
		GetComponent<Animation>()["shootfast"].speed = 2.5f;		
		GetComponent<Animation>().Play("shootfast");
	}
	public void shootEmpty(){	
	}
	void PullinBomb(){
		GetComponent<Animation>()["pullpin"].speed = 1;
		GetComponent<Animation>().Play("pullpin");
		Invoke("throwBomb",0.6f);
	}
	void throwBomb(){
		GetComponent<Animation>()["throw"].speed = 1;
		GetComponent<Animation>().Play("throw");		
		Invoke("DeployBomb",0.5f);
	}
	void DeployBomb(){
		bShoot = false;		
		GetComponent<Animation>().Play("deploy");
	}
	public void BoltpullSound()
	{
	}
	public void m3draw(){
		SendMessageUpwards ("BoltpullSound", SendMessageOptions.DontRequireReceiver);
		bShoot = false;
	}
	public void m3Insert(){
		SendMessageUpwards("InsertshellSound");
	}
}
