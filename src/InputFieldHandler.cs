/*
 * Empties the input field each time it is submitted and shows the submitted text on a separate
 * label, listening only while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using TMPro;

public class InputFieldHandler : MonoBehaviour
{
    public TMP_InputField NCNamingField;
    public TextMeshPro NCNamingOutput;

    // Use this for initialization
    void Start () {
        
    }

    private void OnEnable()
    {
        NCNamingField.onSubmit.AddListener(SubmitName);
    }

    private void OnDisable()
    {
        NCNamingField.onSubmit.RemoveListener(SubmitName);
    }
    public void SubmitName(string NewText)
    {
        // Clearing the field first is harmless because NewText already holds the submitted value.
        NCNamingField.text = string.Empty;
        NCNamingOutput.text = NewText + string.Empty;
    }

    // Update is called once per frame
    void Update () {
        
    }
}
