namespace UIWidgetsSamples
{
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	/// <summary>
	/// Dialog input handler.
	/// </summary>
	public class DialogInputHelper : MonoBehaviour
	{
		/// <summary>
		/// Username.
		/// </summary>
		[SerializeField]
		public InputField Username;

		/// <summary>
		/// Password.
		/// </summary>
		[SerializeField]
		public InputField Password;

		/// <summary>
		/// Clear inputs.
		/// </summary>
		public void Refresh()
		{
			Username.text = string.Empty;
			Password.text = string.Empty;
		}

		/// <summary>
		/// Validate inputs.
		/// </summary>
		/// <returns>Returns true if inputs is valid; otherwise false.</returns>
		public bool Validate()
		{
			// The username must contain non-whitespace; the password accepts any non-empty text,
			// spaces included.
			var validUsername = (Username.text.Trim().Length > 0);
			var validPassword = (Password.text.Length > 0);

			// Focus goes to the first invalid field, username before password.
			if (!validUsername)
			{
				Username.Select();
			}
			else if (!validPassword)
			{
				Password.Select();
			}

			return (validUsername && validPassword);
		}
	}
}
