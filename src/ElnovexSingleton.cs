using UnityEngine;

namespace Elnovex {

	/// <summary>
	/// One shared T on a GameObject of its own, made on first use and again once a scene change has
	/// destroyed it.
	/// </summary>
	public class ElnovexSingleton<T> where T : MonoBehaviour {

		private static T _instance;

		public static T instance {
			get {
				if (_instance == null) {
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return _instance;
			}
		}
	}
}
