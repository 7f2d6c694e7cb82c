/*
 * Lets number keys 1 to 5 pick an index into Guns and show its name on the object named infotext.
 * While WeaponLauncher2.count is zero, x and z turn the static Shooting flag on and off. While the
 * flag is set, Shoot on the selected gun's WeaponLauncher2 is called every frame, so Guns needs
 * five entries for key 5.
 */
using UnityEngine;

public class GunShooter : MonoBehaviour {
	
    public GameObject[] Guns;
	
	public int CurrentGun;
    [System.NonSerialized]
    public static bool Shooting;
	
	public int CoolDown;
	
	
	
    void  Start ()
{
     PlayerPrefs. SetInt ("chartboost",1) ; 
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

    // Together these conditions pass only when count is exactly zero.
    if (WeaponLauncher2.count==0 && WeaponLauncher2.count<=2)
{
    if (Input.GetKeyDown("x"))
        Shooting = true;
    if (Input.GetKeyDown("z"))
        Shooting = false;

	
    // Key 2 also picks the Minigun above; here it lowers CoolDown by one, stopping at zero.
    if (Input.GetKeyDown(KeyCode.Alpha2))
    {
        if (CoolDown > 0)
            CoolDown--;
    }
	


    if (Shooting == true)
        Guns[CurrentGun].GetComponent<WeaponLauncher2>().Shoot();
	

}
}
}
