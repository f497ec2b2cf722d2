/*
 * Drives one counter light and its paired animator together with On, Off and Blink triggers,
 * keeping the last state in onOff.
 */
using UnityEngine;

public class ComboSprite : MonoBehaviour {

	private Animator animator;
	public Animator pair;
	
	public OnOff onOff = OnOff.Off;
	
	public enum OnOff {
		Off,
		On,
		Blink
	}

	void Start () {
		animator = GetComponent<Animator>();
	}
	
	/// <summary>
	/// After blink has run, on and off are ignored until onOff is reset from outside, so the blink
	/// animation is not overridden.
	/// </summary>
	public void on() {
		if (onOff == OnOff.Blink) {
				return;
		}
		animator.SetTrigger(Animator.StringToHash("On"));
		pair.SetTrigger(Animator.StringToHash("On"));
		onOff = OnOff.On;
	}
	
	public void off() {
		if (onOff == OnOff.Blink) {
				return;
		}
		animator.SetTrigger(Animator.StringToHash("Off"));
		pair.SetTrigger(Animator.StringToHash("Off"));
		onOff = OnOff.Off;
	}
	
	public void blink() {
		onOff = OnOff.Blink;
		animator.SetTrigger(Animator.StringToHash("Blink"));
		pair.SetTrigger(Animator.StringToHash("Blink"));
	}
}
