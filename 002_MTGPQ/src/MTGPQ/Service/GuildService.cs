using System.Collections.Generic;

namespace MTGPQ.Service
{
	public static class GuildService
	{
		public static IEnumerator<IServiceRequestStatus>	GetGuildEventLeaderboard(int eventId)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise<ServerUserLeaderboard>	promise	= ApplicationContextProxy.Backend.GetGuildEventLeaderboard(eventId);

			promise.AddFulfilled((ServerUserLeaderboard payload) =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	GetPlayerGuildData()
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise<Guilds.GetPlayerGuildResponse>	promise	= ApplicationContextProxy.Backend.GetPlayerGuildData();

			promise.AddFulfilled((Guilds.GetPlayerGuildResponse payload) =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		// Joining and leaving a guild
		public static IEnumerator<IServiceRequestStatus>	JoinGuild(int guildId)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise<Guilds.JoinGuildResponse>	promise	= ApplicationContextProxy.Backend.JoinGuild(guildId);

			promise.AddFulfilled((Guilds.JoinGuildResponse payload) =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	LeaveGuild(int guildId, int playerToKickId)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise<Guilds.LeaveGuildResponse>	promise	= ApplicationContextProxy.Backend.LeaveGuild(guildId, playerToKickId);

			promise.AddFulfilled((Guilds.LeaveGuildResponse payload) =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}
	}
}
