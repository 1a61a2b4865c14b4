/*
 * Flashes renderers white on a hit by setting the _FlashAmount property of the DefaultColorFlash
 * shader to 1, then clears it after flashLength seconds through a scheduled DamageRecover. With
 * returnToStandard set, the object's own renderer normally uses Toon/Basic, and LateUpdate swaps
 * between the two shaders as the flags change.
 */
using UnityEngine;

public class FlashWhite : MonoBehaviour {
	private Renderer spriteRenderer;
    public Renderer[] additionalRenderers;
    public bool doesNothaveSpriteRenderer;
	public float flashLength = 0.06f;
	private bool currentlyFlashing;
    public bool fucking2DToolKit;
    public bool returnToStandard;
    public bool currentlyStandard;
    private Shader defaltColorFlash;
    private Shader toonBasic;


	void Start ()
    {
        if(fucking2DToolKit)
        {
            returnToStandard = true;
        }
		defaltColorFlash = Shader.Find("Sprites/DefaultColorFlash");
        toonBasic = Shader.Find("Toon/Basic");
        if (doesNothaveSpriteRenderer == false)
        {        
            spriteRenderer = GetComponent<Renderer>();
            spriteRenderer.material.shader = defaltColorFlash;
        }
        // Runs after the flash shader was applied, so with returnToStandard set the renderer
        // starts on Toon/Basic instead.
        if(returnToStandard)
        {   
            spriteRenderer.material.shader = toonBasic;
        }
	}

	/// <summary>
	/// Each hit schedules its own DamageRecover. With rapid hits, the flash ends flashLength after
	/// the earliest pending hit, not the latest.
	/// </summary>
	public void AttackHit (int damageTaken) {
        if (spriteRenderer != null)
        {
            spriteRenderer.material.SetFloat("_FlashAmount", 1);
        }
        if (additionalRenderers.Length > 0)
        {
            for (int i = 0; i < additionalRenderers.Length; i++)
            {
                // Additional renderers are moved to the flash shader on each hit and are not moved
                // back; DamageRecover only zeroes their flash amount.
                additionalRenderers[i].material.shader = defaltColorFlash;
                additionalRenderers[i].material.SetFloat("_FlashAmount", 1);
            }
        }
		currentlyFlashing = true;
		Invoke ("DamageRecover", flashLength);
	}

    void LateUpdate()
    {
        // Acts only when the first flag is set, and Start then also turns on returnToStandard.
        // While flashing, the shaders alternate every frame: this branch applies the flash shader
        // and clears currentlyStandard, the next LateUpdate takes the else branch back to
        // Toon/Basic, and so on until DamageRecover stops the flashing.
        if(fucking2DToolKit && currentlyFlashing && currentlyStandard == true)
        {
            currentlyStandard = false;
            spriteRenderer.material.shader = defaltColorFlash;
            spriteRenderer.material.SetFloat("_FlashAmount", 1);
            if (additionalRenderers.Length > 0)
            {
                for (int i = 0; i < additionalRenderers.Length; i++)
                {
                    additionalRenderers[i].material.shader = defaltColorFlash;
                    additionalRenderers[i].material.SetFloat("_FlashAmount", 1);
                }
            }
        }
        else if(returnToStandard && currentlyStandard == false)
        {
            currentlyStandard = true;
            spriteRenderer.material.shader = toonBasic;
        }


    }

	void OnDestroy () {
        if (doesNothaveSpriteRenderer == false && spriteRenderer != null)
        {
            spriteRenderer.material.SetFloat("_FlashAmount", 0);

        }
    }

    /// <summary>
    /// Clears the flash on disable so the object does not come back still white.
    /// </summary>
    void OnDisable()
    {
        DamageRecover();
    }

	public void DamageRecover () 
	{
		currentlyFlashing = false;
        if (spriteRenderer != null)
        {
            spriteRenderer.material.SetFloat("_FlashAmount", 0);
        }
        if (additionalRenderers.Length > 0)
        {
            for (int i = 0; i < additionalRenderers.Length; i++)
            {
                additionalRenderers[i].material.SetFloat("_FlashAmount", 0);
            }
        }
    }
}
