/*
 * Text watcher that keeps an EditText shaped to a mask such as CPF, CNPJ, phone, CEP or date. Each
 * # takes one digit, and other characters are inserted literally. On each change it strips
 * non-digits, rebuilds the text from the mask, writes it back and places the cursor. Writing the
 * text fires the watcher again, and the isUpdating flag absorbs that second call.
 */
using System;
using System.Text.RegularExpressions;

using Android.Widget;
using Android.Text;
using Java.Lang;

namespace BradeLia.Droid.Modules.Utils
{
	public class MaskEditUtils :  Java.Lang.Object, ITextWatcher
	{
		public static string CPF_MASK = "###.###.###-##";
		public static string CNPJ_MASK = "##.###.###/####-##";
		public static string PHONE_MASK = "(##) #### #####";
		public static string CEP_MASK = "#####-###";
		public static string DATE_MASK = "##/##/####";

		/// <summary>
		/// Set just before the field is rewritten. The re-entrant call this causes only records
		/// oldValue and clears the flag.
		/// </summary>
		private bool isUpdating;
		private string oldValue = "";
		private int position = -1;

		private readonly EditText _editText;
		private readonly string _mask;

		public MaskEditUtils(EditText editText, string mask)
		{
			_editText = editText;
			_mask = mask;
		}

		public void AfterTextChanged(IEditable s)
		{
		}

		public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
		{
		}

		public void OnTextChanged(ICharSequence s, int start, int before, int count)
		{
			var value = Unmask(s.ToString());
			var formatted = "";
 position = HandleSetSelectionPosition(start, value, count);
			 
			if (isUpdating)
			{
				oldValue = value;
				isUpdating = false;
				return;
			}


			var index = 0;

			for (var i = 0; i < _mask.Length; i++)
			{
				var maskCharacter = _mask[i];
				if (maskCharacter != '#')
				{
					// When all digits are used and the text has shrunk, trailing literals are
					// dropped so a deleted separator does not come back. With the CPF mask,
					// deleting from "1234" to "123" gives "123", while typing from "12" to "123"
					// gives "123." because the literal is still added.
					if (index == value.Length && value.Length < oldValue.Length) continue;

					formatted += maskCharacter;
					continue;
				}

				try
				{
					// Running out of digits throws here and ends the loop. With no digits at all
					// the output is emptied, so a mask starting with "(" does not leave a lone
					// bracket.
					formatted += value[index];
				}
				catch (System.Exception e)
				{
					formatted = !string.IsNullOrEmpty(value) ? formatted : string.Empty;
					break;
				}
				index++;
			}

			try
			{
				isUpdating = true;
				_editText.Text = formatted;
				
				if(position > -1)
                {
					_editText.SetSelection(position);
				} else
                {
					_editText.SetSelection(formatted.Length);
				}
			}
			catch (System.Exception e)
			{
				_editText.SetSelection(formatted.Length);
			}
		}

		/// <summary>
		/// After a deletion (no growth and count 0) the cursor goes to start. After one typed digit
		/// it goes to start+2 when the mask has a separator at start or start+1, otherwise to
		/// start+1. An index past the mask end returns -1, which puts the cursor at the end. In any
		/// other case the previous position is kept.
		/// </summary>
		private int HandleSetSelectionPosition(int start, string value, int count)
		{
			try
			{
				if (oldValue.Length >= value.Length && count == 0)
				{
					position = start;
				}

				if (oldValue.Length < value.Length && count == 1) {
					position =
						(_mask.ToCharArray()[start+1]=='.' || _mask.ToCharArray()[start + 1] == '-' ||
						_mask.ToCharArray()[start]=='.' || _mask.ToCharArray()[start] == '-') ||
						(_mask.ToCharArray()[start + 1] == '/' || _mask.ToCharArray()[start] == '/')||
						(_mask.ToCharArray()[start] == '(' || _mask.ToCharArray()[start+1] == ')') ||
						(_mask.ToCharArray()[start] == ' ' || _mask.ToCharArray()[start + 1] == ' ') ? start + 2 : start + 1;
				}
				return position;
            }
			catch(System.Exception e)
            {
				return -1;
            }
		}

		public static string Unmask(string s)
		{
			// The pattern matches runs of non-digits, so "123.456-78" becomes "12345678".
			return Regex.Replace(s, "[^0-9]*", "");
		
		}
	}
}
