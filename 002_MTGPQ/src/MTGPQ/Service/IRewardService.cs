/*
 * Claims a reward by id, either as a request factory or as an enumerator yielding request
 * statuses.
 */
using System.Collections;
using System.Collections.Generic;

using Lorrorio.Backend;

namespace MTGPQ.Service
{
	public interface IRewardService:IService
	{
		IServiceRequestFactory ClaimRewardFactory(string rewardId);
		IEnumerator<IServiceRequestStatus> ClaimReward(string rewardId);
	}
}
