/*
 * Keeps an alive flag and routes damage. While alive, Damage either forwards the amount to the
 * parent's Damage or broadcasts AttackHit to this object and its children. While dead it does
 * nothing. Burning limits fire spawns and then deals 1 damage.
 */
using UnityEngine;


[System.Serializable]
public class Damageable : MonoBehaviour
{
		public bool useParent;
		
		public bool burnable = true;
		
		public bool flammable;
		
		public float spawnCount;
		
		public bool alive;

		public virtual void Die()
		{
			alive = false;
		}

		public virtual void Live()
		{
			alive = true;
		}

		public virtual void OnEnable()
		{
			alive = true;
		}

		public virtual void Damage(float amount)
		{
			if ((alive))
			{
				MusicBox.SetTo(2);
			}
			else
			{
				return;
			}
			if ((useParent && transform.parent != null))
			{
				transform.parent.SendMessage("Damage", amount);
			}
			else
			{
				gameObject.BroadcastMessage("AttackHit", amount, SendMessageOptions.DontRequireReceiver);
			}
		}

		public virtual void Update()
		{
			spawnCount -= Time.deltaTime;
		}

		public virtual void Burning(Transform burner)
		{
			if (!(burnable) || false == (alive))
			{
				return;
			}
			// spawnCount drops by one per second in Update and keeps going below zero. A value of
			// 0.3 allows one roll and then blocks rolls for about 0.3 s. After 5 idle seconds it
			// is -5, so the next several calls each roll the 1% spawn chance.
			if (!(spawnCount >= 1))
			{
				spawnCount++;
				if (!(Random.Range(0f, 1f) >= 0.01f))
				{
					var blah = PoolMaster.SpawnReference("Explosions", "BouncyFire", transform.position + Random.onUnitSphere, Quaternion.identity);
					blah.transform.parent = null;
				}
			}
			Damage(1);
		}

		public virtual void Main()
		{
		}
}
