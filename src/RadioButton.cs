/*
 * Drives the Animator's "Show" bool from the sibling Toggle's on/off state, once at Start so the
 * initial state is shown, then on every value change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
[RequireComponent(typeof(Animator))]
[DisallowMultipleComponent]
[AddComponentMenu("UI/Extra/Radio button")]
public class RadioButton : MonoBehaviour {
    private Toggle m_Toggle;
    private Animator m_Animator;

    void Start () {
        m_Toggle = GetComponent<Toggle>();
        m_Animator = GetComponent<Animator>();

        m_Toggle.onValueChanged.AddListener((value) => {
            onValueChanged(value);
        });

        onValueChanged(m_Toggle.isOn);
	}

    private void onValueChanged(bool value) {
        m_Animator.SetBool("Show", value);
    }
}
