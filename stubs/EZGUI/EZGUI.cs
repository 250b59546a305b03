// Stand-in for EZ GUI (sprite-based UI asset): the controls, input delegates, scroll list, panels and sprite text the scripts use.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public struct POINTER_INFO {
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, DRAG, RELEASE_OFF }

	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class AutoSpriteControlBase : MonoBehaviour {
	EZInputDelegate inputDelegate;

	public void AddInputDelegate(EZInputDelegate del) {
		inputDelegate += del;
	}

	/// <summary>
	/// The host's tap: the input delegates get a TAP event.
	/// </summary>
	public void Tap() {
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		Tapped();
	}

	protected virtual void Tapped() {
	}
}

public class UIButton : AutoSpriteControlBase {
}

public class UIBtnChangePanel : AutoSpriteControlBase {
}

/// <summary>
/// The delegates see the state shown before the tap; the tap then moves to the next state.
/// </summary>
public class UIStateToggleBtn : AutoSpriteControlBase {
	public string[] stateNames;
	int state;

	public int StateNum { get { return state; } }

	public string StateName { get { return stateNames[state]; } }

	public void SetState(int stateNum) {
		state = stateNum;
	}

	protected override void Tapped() {
		state = (state + 1) % stateNames.Length;
	}
}

public interface IUIListObject {
	string Text { get; set; }
	object Data { get; set; }
}

public class UIScrollList : MonoBehaviour {
	class ListItem : IUIListObject {
		public string Text { get; set; }
		public object Data { get; set; }
	}

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	List<IUIListObject> items = new List<IUIListObject>();

	public int Count { get { return items.Count; } }

	public IUIListObject SelectedItem { get; private set; }

	public void ClearList(bool destroy) {
		items.Clear();
		SelectedItem = null;
	}

	public IUIListObject CreateItem(string text) {
		ListItem item = new ListItem();
		item.Text = text;
		items.Add(item);
		return item;
	}

	public IUIListObject GetItem(int index) {
		return items[index];
	}

	/// <summary>
	/// The host's choice: the first item whose text contains text becomes SelectedItem, then the
	/// method named methodToInvoke runs on scriptWithMethodToInvoke.
	/// </summary>
	public bool Select(string text) {
		IUIListObject item = items.Find(each => each.Text.Contains(text));
		if (item == null)
			return false;
		SelectedItem = item;
		scriptWithMethodToInvoke.GetType().GetMethod(methodToInvoke, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(scriptWithMethodToInvoke, null);
		return true;
	}
}

public class UIPanelManager : MonoBehaviour {
	public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack }
}

public class UIPanel : MonoBehaviour {
	public void StartTransition(UIPanelManager.SHOW_MODE mode) {
		gameObject.SetActive(true);
	}
}

public class SpriteText : MonoBehaviour {
	public string Text { get; set; }
}
