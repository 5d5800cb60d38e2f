// Stand-in for TextMeshPro: text components and an input field whose submit calls its listeners.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class TextMeshPro : TMP_Text { }

	public class TMP_InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }

		public string text = string.Empty;
		public SubmitEvent onSubmit = new SubmitEvent ();

		/// <summary>The player pressed enter: onSubmit gets the field's text.</summary>
		public void Submit () { onSubmit.Invoke (text); }
	}
}
