/*
 * Takes a country code typed as ASCII letters and hands its upper-case form to GameManager, then
 * destroys itself.
 */
using UnityEngine;

public class InputCountryCode : MonoBehaviour
{
	public UIInput inputCountryCode;
	public UILabel labelCountryCode;

	private System.Text.RegularExpressions.Regex rx;
	
	void Start()
	{
		inputCountryCode.onValidate = NameValidate;

		rx = new System.Text.RegularExpressions.Regex ("^[a-zA-Z]*$");

		InitValue();
	}
	
	public char NameValidate (string text, int charIndex, char ch)
	{
		if (char.IsLetterOrDigit (ch) || char.IsWhiteSpace (ch) || char.IsPunctuation(ch) || ch.Equals('$') || ch.Equals('^')) {
			// The regex narrows the earlier character classes to a-z and A-Z, so only those
			// letters survive.
			if(rx.IsMatch(ch.ToString()))
			{
				return ch;
			}	
			else
			{
				return (char)0;
			}
		}

		return (char)0;
	}

	private void InitValue()
	{
		labelCountryCode.text = string.Empty;
	}

	public void SetCountryCode()
	{
		RequestErrorHandler.instance.SetDisableScreen(false);

		string countryCode = labelCountryCode.text.ToUpper ();
		
		// The code is passed on whatever its length, including empty.
		GameManager.instance.CompleteCountryInfo(countryCode);
		NGUITools.Destroy( gameObject );
	}
}
