using System.Collections.Generic;
using System.Linq;
using MTGPQ.Service.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Lorrorio.Unity.BuildTools;

namespace MTGPQ.Service
{
    /// <summary>
    /// Kill Switch Status (Up or Down)
    /// </summary>
    public class KillSwitchStatus
    {
        /// <summary>
        /// Kill Switch State
        /// </summary>
        public enum State
        {
            Up,
            Down
        }

        /// <summary>
        /// Kill Switch State
        /// </summary>
        State _state;

        /// <summary>
        /// Kill Switch Info In Case of Down
        /// </summary>
        KillswitchInfo _info;

        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="state"></param>
        /// <param name="info"></param>
        public KillSwitchStatus(State state, KillswitchInfo info)
        {
            _state = state;
            _info = info;
        }

        /// <summary>
        /// IsUp
        /// </summary>
        public bool IsUp
        {
            get { return _state == State.Up; }
        }

        /// <summary>
        /// IsDown
        /// </summary>
        public bool IsDown
        {
            get { return _state == State.Down; }
        }

        /// <summary>
        /// Kill Switch Info
        /// </summary>
        public KillswitchInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// Needs Blocking ?
        /// </summary>
        /// <returns></returns>
        public bool NeedsBlock()
        {
            bool needsBlock = true;

            if (IsDown)
            {
                Debug.Log("[ConfigurationState] KillSwitch server is down, checking if buildId is authorized");

                if (_info != null && _info.authorizedVersions != null && _info.authorizedVersions.Contains(BuildInfo.AppVersionBuildId))
                {
                    Debug.Log(string.Format("[ConfigurationState] Authroized (VIP MODE). BuildInfo.AppVersionBuildId=[{0}]", BuildInfo.AppVersionBuildId));
                    needsBlock = false;
                }
                else
                {
                    Debug.LogError(string.Format("[ConfigurationState] version not authorized=[{0}]", BuildInfo.AppVersionBuildId));
                }
            }
            else
            {
                needsBlock = false;
            }

            return needsBlock;
        }
    }

    /// <summary>
    /// KillSwitch Info Payload
    /// </summary>
    public class KillswitchInfo
    {
        /// <summary>
        /// Message
        /// </summary>
        public string message;

        /// <summary>
        /// Timestamp
        /// </summary>
        public long timestamp;

        /// <summary>
        /// The list of versions allowed to play even with the killswitch down (usually internal build purpose)
        /// </summary>
        public List<string> authorizedVersions;
    }
}
