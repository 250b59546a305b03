using UnityEngine;

namespace Jallator.UIWidgets
{
	public static class UIUtility
	{
		/// <summary>
		/// The component T on the active object of that name, or null when there is none.
		/// </summary>
		public static T Find<T>(string name) where T : Component
		{
			GameObject go = GameObject.Find(name);
			return go == null ? null : go.GetComponent<T>();
		}
	}
}
