/*
 * Shows one objective marker on an encounter node. Marking it completed plays a tween group;
 * passing false plays nothing and does not undo an earlier play.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Tween;

namespace MTGPQ.View
{
    public class UGUIEncounterNodeObjectiveView : MonoBehaviour
    {

        [SerializeField]
        private Image _objectiveIcon;

        [SerializeField]
        private Sprite _normalSprite;

        [SerializeField]
        private Sprite _epicSprite;

        [ShowName]
        [SerializeField]
        private TweenGroup _tweenCompleted;

        public void SetObjectiveType(ObjectiveType objectiveType)
        {
        }

        public void SetCompleted(bool completed)
        {
            if (completed)
            {
                _tweenCompleted.PlayGroup();
            }
        }

    }
}
