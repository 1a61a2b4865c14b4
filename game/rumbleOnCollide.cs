/*
 * On its first collision only, plays the attached AudioSource and broadcasts Shake with amount,
 * 0.07 by default, to the main camera.
 */
using UnityEngine;

public class rumbleOnCollide : MonoBehaviour
{
    public float amount;
    public bool hasRumbled;

    public rumbleOnCollide ()
    {
        amount = 0.07f;
    }


    public virtual void OnCollisionEnter (Collision col)
    {
        if (hasRumbled) return;
        hasRumbled = true;
        (GetComponent(typeof(AudioSource)) as AudioSource).Play();
        Camera.main.BroadcastMessage("Shake", amount);
    }

    public virtual void Main ()
    {
    }
}
