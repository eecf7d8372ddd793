/*
 * Shows a battle log phase header. SetPhaseType writes a localized title, looked up from the key
 * set in the inspector, and ContentRoot exposes the transform configured as the content container.
 */
using TMPro;
using UnityEngine;

public class BattleLogPhaseView : MonoBehaviour
{
    [SerializeField] private Transform _contentRoot;
    [SerializeField] private TextMeshProUGUI _title;
    
    [SerializeField] private string _beginPhaseTitle;
    [SerializeField] private string _endPhaseTitle;

    public Transform ContentRoot => _contentRoot;

    public void SetPhaseType(MTGPQ.Model.Phase phase)    
    {
       switch (phase)
       {
           case MTGPQ.Model.Phase.Beginning:
               _title.text = Lorrorio.Localization.Localization.GetString(_beginPhaseTitle);
               break;
           case MTGPQ.Model.Phase.Ending:
               _title.text = Lorrorio.Localization.Localization.GetString(_endPhaseTitle);
               break;
           // Any other phase clears the title rather than leaving an earlier one in place.
           default:
               _title.text = string.Empty;
               break;
       }
    }
}
