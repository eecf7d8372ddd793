/*
 * Sets the texts, lock state and progress of one entry in the plane selection list. Each setter
 * writes straight to its serialized UI element.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Lorrorio.UI.UISelectionListItem))]
    public class UGUIPlaneSelectionItemView : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _nameLabel = null;

        [SerializeField]
        private RawImage _planeBackground = null;
        public RawImage PlaneBackground { get { return _planeBackground; } }

        [SerializeField]
        private TextMeshProUGUI _chapterText = null;

        [SerializeField]
        private GameObject _unlockedRoot = null;

        [SerializeField]
        private GameObject _lockedRoot = null;

        [SerializeField]
        private TextMeshProUGUI _encounterUnlockText = null;

        [SerializeField]
        private Slider _objectiveProgressBar = null;

        [SerializeField]
        private TextMeshProUGUI _objectiveProgressText = null;

        public void SetName(string name)
        {
            _nameLabel.text = name;
        }

        public void SetLore(string lore)
        {
            _chapterText.text = lore;
        }

        /// <summary>
        /// Needs a Button on the same object. A locked entry is not clickable and shows _lockedRoot
        /// instead of _unlockedRoot.
        /// </summary>
        public void SetLocked(bool locked)
        {
            GetComponent<Button>().interactable = !locked;
            _lockedRoot.gameObject.SetActive(locked);
            _unlockedRoot.gameObject.SetActive(!locked);
        }

        /// <summary>
        /// percent is a fraction. For example, 0.756 gives floor(75.6) = 75, shown as "75%" inside
        /// the localized text, while the slider gets 0.756 unchanged.
        /// </summary>
        public void SetCompletionPercent(float percent)
        {
            int percentComplete     = Mathf.FloorToInt(percent * 100);

            _objectiveProgressText.text = string.Format(Lorrorio.Localization.Localization.GetString("PlanesSelection_Completion_Title"), percentComplete.ToString() + "%");          
            _objectiveProgressBar.value = percent;
        }

        public void SetEncounterProgress(int completedEncounters, int encounterCount)
        {
            // Both counts are passed to the localized format string in this order.
            _encounterUnlockText.text   = string.Format(Lorrorio.Localization.Localization.GetString("PlanesSelection_Battle_Title"), completedEncounters, encounterCount);
        }
    }
}
