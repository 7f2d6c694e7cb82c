/*
 * Tracks player health in the static playerHealth, which ApplyDamage lowers per hit while playing
 * sounds and enabling partical1 as it nears zero; at zero or below, Dead spawns the effect, sets
 * the static isGameOver and destroys this object. OnGUI draws a row of clockFG segments whose
 * count follows playerHealth. Update separately fills the HPB image from the static HP and
 * schedules carstart to be enabled.
 */
using UnityEngine;

public class DamageManager1 : MonoBehaviour
{
	public AudioClip[] hitsound;
	public AudioClip Alarm;
	public AudioClip damagesound;
	public static int HP = 200; 	
	public GameObject carstart;	
	
	public GameObject effect;
	public GameObject partical1;	
	public UnityEngine.UI.Image HPB;	
	public Texture heal;
	public Texture heal1;
	[System.NonSerialized]
	public static float playerHealth;
	public GameObject shield;
	
	public GameObject missilepick;
	public GameObject healthpick;
	public GameObject poof;	
	float btnHealthY;
	float btnHealthWidth;
	float btnHealthHeight;
	float newBarWidth;
	public Texture clockBG;
	public Texture clockFG;
	float SW = Screen.width, SH = Screen.height;
	float clockBGWidth;
	public float currentHealth;
	public float clockFGMaxWidth;
	float btnHealthX;
	void Start ()
	{
		isGameOver = false;
		playerHealth = 1000;

		currentHealth = 100;
		clockFGMaxWidth = clockFG.width;
		btnHealthWidth = SW*0.332f;
		btnHealthHeight = SH*0.043f;
		btnHealthX = SH * 0.13f;
		btnHealthY = SH*0.048f;
		partical1.SetActive(false);
	}
void  Update ()
{
	
// Runs every frame, so delay1 is scheduled again each frame and carstart is switched on about one
// second after the first frame.
Invoke("delay1", 1);	
	
			// HP is divided as a float, so HP of 200 gives 2, and 99 gives 0.99.
			HPB.fillAmount = HP/100f;

	}

	public void  ApplyDamage (float damage)
	{
		// Random.Range with ints excludes the upper bound, so any clip index from 0 to Length-1
		// can be picked; an empty array skips the sound.
		if (hitsound.Length > 0) AudioSource.PlayClipAtPoint(hitsound[Random.Range(0,hitsound.Length)], transform.position);
		
			playerHealth -= damage;
			
			if (playerHealth <= 0) Dead();

			
			// The checks run in order and do not exit after Dead, so one hit can trigger several:
			// at 10 health, a hit of 8 leaves 2, which plays the alarm, plays damagesound and
			// enables partical1.
			if (playerHealth <= 15) audio.PlayOneShot(Alarm,8f);
	
	if (playerHealth <= 5)
		{
		audio.PlayOneShot(damagesound, 8f);
		partical1.SetActive(true);
		}
}

	public void  Dead ()
	{
		if (effect) Instantiate(effect, transform.position, transform.rotation);
		isGameOver = true;	

		Destroy(gameObject);

	}
		
	void  delay1()
	{
		carstart.SetActive(true);
		
	}

	public static bool isGameOver;

	void  OnGUI()
	{
			GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height * 0.025f, Screen.width * 0.04f, Screen.height * 0.04f), heal1);

		    if (playerHealth <= 1000 && playerHealth >= 0)
			{
				clockBGWidth = (Screen.width * 0.292f) / 10;
				if (playerHealth > 0)
				{
					if (playerHealth == 1000)
					{
						// At exactly 1000 the width comes from currentHealth (100 from Start),
						// giving btnHealthWidth/1.5; otherwise 500 health gives
						// 0.5*btnHealthWidth/1.5.
						newBarWidth = (currentHealth/100) * btnHealthWidth / 1.5f;
						clockBGWidth = newBarWidth;
					}
					else
					{
						currentHealth = playerHealth;
						newBarWidth = (currentHealth/1000) * btnHealthWidth/1.5f;
					
					}
					// playerHealth/50 is a float, so 1000 draws 21 segments (i 0 to 20) and 120
					// draws 3 (i 0 to 2); each segment sits 0.012*SW further right.
					for (int i = 0; i <= playerHealth/50; i++)
						GUI.DrawTexture(new Rect(SW*0.08f +12*i*SW*0.001f, SH*0.0315f, SW*0.01f, SH*0.035f), clockFG, ScaleMode.StretchToFill, true, 1.0f);
				}
			}
	}
	
	void  delay()

{
poof.SetActive(false);
}

}
