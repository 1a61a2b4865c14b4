using UnityEngine;

/// <summary>
/// Sits on the shared "Particle System" object and places splashes for other scripts: a copy of
/// the asked kind's splash is played at the spot and removed when its time is up.
/// </summary>
public class ParticleSystemDataLink : MonoBehaviour
{
	// By kind: 0 deep waterfall, 2 shallow waterfall.
	public ParticleSystem[] waterfallSplashes;

	/// <summary>
	/// mirrored flips the copy on x, lifetime is how long it stays, burst adds that many particles
	/// at once, and keep leaves the copy in place after lifetime.
	/// </summary>
	public void SplashWaterfall(Vector3 position, Quaternion rotation, int kind, bool mirrored, float lifetime, int burst, bool keep)
	{
		if (kind < 0 || kind >= waterfallSplashes.Length || waterfallSplashes[kind] == null)
		{
			return;
		}
		ParticleSystem splash = Instantiate(waterfallSplashes[kind], position, rotation);
		if (mirrored)
		{
			Vector3 scale = splash.transform.localScale;
			scale.x = -scale.x;
			splash.transform.localScale = scale;
		}
		splash.Play();
		if (burst > 0)
		{
			splash.Emit(burst);
		}
		if (!keep)
		{
			Destroy(splash.gameObject, lifetime);
		}
	}
}
