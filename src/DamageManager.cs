using UnityEngine;

/// <summary>
/// An enemy's own health, lowered by the player's missiles through OnCollision1. At 0 or below
/// the enemy's effect is spawned and the enemy destroyed, so the enemylength tally drops.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int HP = 100;
	public GameObject effect;

	public void ApplyDamage (int damage)
	{
		HP -= damage;
		if (HP <= 0)
		{
			if (effect) Instantiate(effect, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
