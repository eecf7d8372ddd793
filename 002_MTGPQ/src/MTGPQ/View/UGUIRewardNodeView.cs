/*
 * Shows one reward node in one of three states (locked, available or claimed) by switching which
 * root object is active. The Locked setter or SetClaimed picks the state, and SetRewardData names
 * the node and hides its connector on the last node.
 */
using MTGPQ.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// View permettant l'affichage d'un noeud de reward
    /// </summary>
    public class UGUIRewardNodeView : MonoBehaviour
    {
        #region Fields

        private bool _locked;
        private bool _claimed;

        #endregion Fields

        #region SerializeField

        [SerializeField]
        private GameObject _lockedRoot = null;

        [SerializeField]
        private GameObject _availableRoot = null;

        [SerializeField]
        private GameObject _claimedRoot = null;

        [SerializeField]
        private GameObject _connector = null;

        #endregion SerializeField

        #region Getters/Setters

        public bool Locked
        {
            get { return _locked; }

            set
            {
                // Switches only the locked and available roots; the claimed root keeps whatever
                // state SetClaimed last gave it.
                _locked = value;
                _lockedRoot.SetActive(_locked);
                _availableRoot.SetActive(!_locked);
            }
        }

        public bool Claimed
        {
            get { return _claimed; }
            // Stores the flag only; no root object changes, unlike SetClaimed.
            set { _claimed = value; }
        }

        #endregion Getters/Setters

        #region Methods

        public void SetRewardData(RewardData data, bool last)
        {
            gameObject.name = data.Id;
            // The last node has nothing after it to connect to, so its connector is hidden.
            _connector.SetActive(!last);
        }

        public void SetClaimed(bool claimed)
        {
            // A locked node can never count as claimed. For example, if it is locked and claimed
            // is true, the result is false: the locked root is on and the other two are off.
            _claimed = claimed && !_locked;
            _claimedRoot.SetActive(_claimed);
            _lockedRoot.SetActive(_locked);
            // The available root shows only when the node is neither locked nor claimed.
            _availableRoot.SetActive(!_locked && !_claimed);
        }

        #endregion Methods
    }
}
