/*
 * Picks a gun with number keys 1 to 5 and shows its name on infotext, then calls Shoot on that
 * gun's WeaponLauncher every frame while its own static Shooting flag is set. Start only clears
 * the flag, so something else must set it before anything fires.
 */
using UnityEngine;

public class GunShooter1 : MonoBehaviour {
	
    public GameObject[] Guns;
	
	public int CurrentGun;
    [System.NonSerialized]
    public static bool Shooting;
	
	public int CoolDown;
	
	
    void  Start ()
{
    Shooting = false;
	CurrentGun = 0;
}
	
    void  Update ()
{
	
	if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			CurrentGun = 0;
			GameObject.Find("infotext").guiText.text = "Heat Seeker Missile";
		}	
	if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			CurrentGun = 1;
			GameObject.Find("infotext").guiText.text = "Minigun";
		}		
	if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			CurrentGun = 2;
			GameObject.Find("infotext").guiText.text = "Storm Rocket";
		}		
	if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			CurrentGun = 3;
			GameObject.Find("infotext").guiText.text = "Cannon";
		}		
	if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			CurrentGun = 4;
			GameObject.Find("infotext").guiText.text = "Naparm Missile";
		}		
	
    // CurrentGun can reach 4, so Guns must hold at least five objects, each with a WeaponLauncher.
    if (Shooting == true)
        Guns[CurrentGun].GetComponent<WeaponLauncher>().Shoot();
}
}
