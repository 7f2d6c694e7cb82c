/// <summary>
/// One of GunShooter's guns. A missile pickup (OnCollision2) arms it with miss and a count of 0;
/// each launch adds to count, and GunShooter fires only while count is 0, so a pickup gives one
/// missile.
/// </summary>
public class WeaponLauncher2 : WeaponLauncher {

	[System.NonSerialized]
	public static int count;
	[System.NonSerialized]
	public static bool miss;

	public override void Shoot ()
	{
		if (!miss) return;
		Launch();
		count++;
	}
}
