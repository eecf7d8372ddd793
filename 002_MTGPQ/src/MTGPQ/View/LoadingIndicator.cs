/*
 * Spins an optional spinner image about Z while spinning is on, which Start turns on, and sets an
 * optional label's text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View {
	public class LoadingIndicator : MonoBehaviour {

		[SerializeField]
		private Text _text;

		[SerializeField]
		private Image _spinner;

		private bool _spinning = false;

		[SerializeField]
		private float _speed = 1f;		public Text Text { get{ return _text; } }

		void Start(){
			SetSpinning(true);
		}

		void Update(){
			if(_spinning && _spinner != null){
				// _speed counts full turns per second: 1 gives 360 degrees per second. Scaled
				// Time.deltaTime stops the spin when timeScale is 0.
				_spinner.transform.Rotate(new Vector3(0, 0, _speed * 360 * Time.deltaTime));
			}
		}

		public void SetSpinning(bool flag){
			_spinning = flag;
		}

		public void SetText(string text){
			if(null != _text){
				_text.text = text;
			}
		}
	}
}
