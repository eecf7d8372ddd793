/// <summary>
/// Sets up one node of a progression tutorial list in a single call: it switches between the plain
/// and completed node objects, fills the number and localized objective text, and plays the
/// selection tween.
/// </summary>
public class UGUIProgressionTutoItemView : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField]
	private TMPro.TextMeshProUGUI _objectiveText;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text _numberText;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject _node;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject _nodeCompleted;

	[UnityEngine.SerializeField]
	[ShowName]
	private Lorrorio.Tween.TweenGroup _tweenSelected;

	public void SetNode(string objective, string number, bool isCompleted, bool isSelected)
	{
		// Both node objects must be assigned; if either is missing, neither is toggled.
		if (isCompleted && _node != null && _nodeCompleted != null)
		{
			_node.SetActive(value: false);
			_nodeCompleted.SetActive(value: true);
		}
		else if (_node != null && _nodeCompleted != null)
		{
			_node.SetActive(value: true);
			_nodeCompleted.SetActive(value: false);
		}
		// Neither text changes unless both components exist and both strings are non-empty.
		if (_numberText != null && !string.IsNullOrEmpty(number) && _objectiveText != null && !string.IsNullOrEmpty(objective))
		{
			_numberText.text = number;
			_objectiveText.text = Lorrorio.Localization.Localization.GetString(objective);
		}
		if (isSelected && _tweenSelected != null)
		{
			_tweenSelected.PlayGroup();
		}
	}
}
