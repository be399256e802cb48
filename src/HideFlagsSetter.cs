/*
 * On enable, copies customHideFlags onto either the whole GameObject or only this component, as
 * chosen by setOn.
 */
using UnityEngine;

public class HideFlagsSetter : MonoBehaviour {

	public enum Mode {
		GameObject,
		Component
	}

	public HideFlags customHideFlags;
	public Mode setOn;

	void OnEnable () {
		switch (setOn) {
			case Mode.GameObject:
				gameObject.hideFlags = customHideFlags;
				break;
			case Mode.Component:
				this.hideFlags = customHideFlags;
				break;
		}
	}
}
