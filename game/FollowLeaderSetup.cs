using UnityEngine;

public partial class FollowLeader
{
	/// <summary>
	/// Sets up a crowd member: its animator, idle period, look, clips, leader, health and the
	/// Rewired player it reads. A follower keeps the bare look ("fem_b_"), a leader the
	/// mainOrTracksuit prefix as MakeLeader gives it; the clips always carry the prefix. Update
	/// calls this every frame while a follower has no leader, so the look is picked only once.
	/// </summary>
	public void SetupNewFollower()
	{
		anim = GetComponentInChildren<tk2dSpriteAnimator>();
		if (_idleTimer <= 0)
			_idleTimer = idleTimer;
		if (!skipApperance && string.IsNullOrEmpty(appearance))
		{
			appearance = (string)appearances[Random.Range(0, appearances.length)];
			appearanceMod = Random.Range(0, 2);
		}
		string look = (appearance ?? string.Empty).Replace("main_", string.Empty).Replace("tracksuit_", string.Empty);
		if (playerControlled)
			appearance = mainOrTracksuit + look;
		string clips = mainOrTracksuit + look;
		if (anim != null)
		{
			idleAnim = anim.GetClipByName(clips + "idle");
			runAnim = anim.GetClipByName(clips + "run");
			jumpAnim = anim.GetClipByName(clips + "jump");
			punchAnim = anim.GetClipByName(clips + "punch");
			kickAnim = anim.GetClipByName(clips + "kick");
			uppercutAnim = anim.GetClipByName(clips + "uppercut");
			throwAnim = anim.GetClipByName(clips + "throw");
			dieAnim = anim.GetClipByName(clips.Replace("_male", string.Empty).Replace("_fem", string.Empty) + "death");
		}
		if (!playerControlled)
			player = CrowdManager.GetLeader(leaderNumber);
		if (!dead && health <= 0)
			health = maxHealth;
		// Rewired's players are "Player0" and "Player1"; any leader number other than 2 is player 1.
		actingPlayer = leaderNumber == 2 ? "Player1" : "Player0";
	}
}
