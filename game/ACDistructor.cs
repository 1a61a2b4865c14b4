/*
 * Sends one point of damage up the hierarchy when a rubber bullet enters.
 */
using System;
using UnityEngine;

public class ACDistructor : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Contains("RiotRubberBullet"))
		{
			base.SendMessageUpwards("AttackHit", 1);
		}
	}
}
