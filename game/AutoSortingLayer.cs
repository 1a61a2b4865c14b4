/*
 * Every frame, sets the sprite's sorting order to 5 above a height of 0.95, and to 0 otherwise.
 */
using UnityEngine;

public class AutoSortingLayer : MonoBehaviour
{
	private void Start()
	{
		this.spriteRenderer = base.GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		if (base.transform.position.y > 0.95f)
		{
			this.spriteRenderer.sortingOrder = 5;
			return;
		}
		this.spriteRenderer.sortingOrder = 0;
	}

	private SpriteRenderer spriteRenderer;
}
