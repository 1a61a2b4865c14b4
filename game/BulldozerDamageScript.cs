/*
 * Relays damage to the BulldozerScript in bullDozer. A collision with an object tagged
 * player_projectile calls TakeDamage(1), and so does an AttackHit message while the bulldozer is
 * alive. ChangeColor and DamageRecover are message targets that set every sprite in
 * bullDozer.Parts to pink or back to white.
 */
using UnityEngine;

public class BulldozerDamageScript : MonoBehaviour
{
    public BulldozerScript bullDozer;
    BulldozerDamageScript DamageScript;
    void Start()
    {
        DamageScript = GetComponent<BulldozerDamageScript>();
    }
    void Update()
    {
        if (bullDozer.IsDead)//Make sure the changecolor script doesn't interfere
        {
              // GetComponent returns this same instance, so once the bulldozer is dead this
              // component switches off its own Update.
              DamageScript.enabled = false;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player_projectile")
        {
            DamageFunction();
        }
    }
    void DamageFunction()
    {
        bullDozer.TakeDamage(1);
    }
    
    //Called by SendMessage by other scripts
    void ChangeColor()
    {      
        for(int i =0; i< bullDozer.Parts.Length; i++)
        {
            bullDozer.Parts[i].GetComponent<SpriteRenderer>().color = new Color32(255,141,141,255);
        }
    }
     void AttackHit(int damageTaken = 5)
    {
        if (!bullDozer.IsDead)
        {
            DamageFunction();
        }
    }
     void DamageRecover()
     {
         for (int i = 0; i < bullDozer.Parts.Length; i++)
         {
             bullDozer.Parts[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
         }
     }
}
