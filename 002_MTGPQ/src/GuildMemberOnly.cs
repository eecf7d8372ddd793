/*
 * On Start, deactivates its GameObject unless the user profile has a guild.
 */
using UnityEngine;

public class GuildMemberOnly : MonoBehaviour
{
	void Start ()
    {
        gameObject.SetActive( ApplicationContextProxy.UserProfile.PlayerGuild != null );
	}
}
