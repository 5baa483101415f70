using UnityEngine;
using UnityEngine.Events;

namespace Elnovex {

	/// <summary>
	/// A popup with a message and two buttons. Its label shows the message and the button texts; the
	/// buttons call OnButtonClick with their index, 0 or 1.
	/// </summary>
	public class PopupManager : MonoBehaviour {

		private UILabel label;
		private UnityAction<int> callback;


		void Awake(){
			label = gameObject.AddComponent<UILabel>();
			gameObject.SetActive(false);
		}


		public void ShowPopup(string message, string button0, string button1, UnityAction<int> callback){
			this.callback = callback;
			label.text = message + " [0: " + button0 + "] [1: " + button1 + "]";
			gameObject.SetActive(true);
		}


		public void HidePopup(){
			gameObject.SetActive(false);
		}


		void OnButtonClick(int index){
			HidePopup();
			callback(index);
		}
	}
}
