/*
 * CPF-only document input. Init hides the type dropdown and its layout and shows a plain label,
 * leaving one number field capped at 14 characters. Text changes and focus loss reformat to
 * 000.000.000-00, move the cursor to the end, validate and run the lost-focus callback. Validation
 * needs exactly 11 cleaned digits and rejects only the repeated-digit values; no check digits are
 * computed, and the result stays in isValid for IsValidValue.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using static Android.Widget.AdapterView;
using Android.Widget;
using Google.Android.Material.TextField;
using Android.Graphics;

namespace BradeLia.Droid.Modules.Commons.DocumentSelector.Component
{
    public class DocumentSelectorCPF : LinearLayout, View.IOnFocusChangeListener
    {

        private enum DocumentType
        {
            CPF
        }

        private AutoCompleteTextView documentTypeDropdown;
        private TextView tvCPF;
        private EditText documentNumberEditText;
        private TextInputLayout parent;

        private TextInputLayout tvautoc;

        private String cpfHint;
        private String cpfError;

        /// <summary>
        /// Stops the nested TextChanged raised by FormatValue's own assignment from formatting
        /// again. The nested call still validates and notifies.
        /// </summary>
        private bool isRunning = false;
        private bool isValid = false;
        private DocumentType SelectedDocumentType;
        /// <summary>
        /// The only content check: a cleaned 11-digit value equal to one of these is invalid, and
        /// any other 11 digits pass.
        /// </summary>
        private String[] arrayInvalidCPF = { "00000000000", "11111111111", "22222222222", "33333333333", "44444444444", "55555555555", "66666666666", "77777777777", "88888888888", "99999999999" };
        private Action ActionOnLostFocus;

        public DocumentSelectorCPF(Context context) : base(context)
        {
            Init();
        }

        public DocumentSelectorCPF(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public DocumentSelectorCPF(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        /// <summary>
        /// FindViews must run first. SetupDocumentTypeSelector then sets the CPF text, 14-character
        /// filter and hint before SetFieldEvents attaches any handler.
        /// </summary>
        private void Init()
        {
            var view = Inflate(Context, Resource.Layout.view_component_document_selector_cpf, this);
            FindViews(view);
            documentTypeDropdown.Visibility = ViewStates.Gone;
            tvCPF.Visibility = ViewStates.Visible;
            tvautoc.Visibility = ViewStates.Gone;
            SetMessages();
            SetupDocumentTypeSelector();
            SetFieldEvents();
        }

        private void SetFieldEvents()
        {
            documentTypeDropdown.ItemSelected += (c, e) =>
            {
                ChangeDocumentType();
                FormatValue();
            };

            documentTypeDropdown.ItemClick += (c, e) =>
            {
                ChangeDocumentType();
                FormatValue();
            };

            // Unlike DocumentSelector, no color is reset here and validation never turns the text
            // red.
            documentNumberEditText.FocusChange += (c, e) =>
            {
                if (!documentNumberEditText.HasFocus)
                {
                    FormatValue();
                    ValidateDocument();
                    ActionOnLostFocus?.Invoke();
                }
            };

            documentTypeDropdown.FocusChange += (c, e) =>
            {
                if (!documentTypeDropdown.HasFocus)
                {
                    ValidateDocument();
                    ActionOnLostFocus?.Invoke();
                }
            };

            // Each change formats, moves the cursor to the end, then validates and notifies; the
            // flag keeps the nested change from formatting twice.
            documentNumberEditText.TextChanged += (c, e) =>
            {
                if (!isRunning)
                {
                    isRunning = true;
                    FormatValue();
                    documentNumberEditText.SetSelection(documentNumberEditText.Text.Length);
                }
                isRunning = false;
                ValidateDocument();
                ActionOnLostFocus?.Invoke();
            };
        }

        private void FindViews(View view)
        {
            documentTypeDropdown = view.FindViewById<AutoCompleteTextView>(Resource.Id.documentSelector_documentType);
            documentNumberEditText = view.FindViewById<EditText>(Resource.Id.documentSelector_documentNumber);
            // The number field's grandparent must be a TextInputLayout, because hint and error
            // text are written to it.
            parent = documentNumberEditText.Parent.Parent as TextInputLayout;
            tvCPF = view.FindViewById<TextView>(Resource.Id.tvCPF);
            // Looked up on this view rather than the inflated one. Inflate with this as root
            // returns the root, so both searches cover the same tree.
            tvautoc = FindViewById<TextInputLayout>(Resource.Id.tvautoc);
        }

        private void SetMessages()
        {
            cpfHint = Context.GetString(Resource.String.document_selector_cpf_hint);
            cpfError = Context.GetString(Resource.String.document_selector_cpf_error);
        }

        /// <summary>
        /// The text is set to "CPF" before ChangeDocumentType, because GetDocumentType throws for
        /// any other text.
        /// </summary>
        private void SetupDocumentTypeSelector()
        {
            documentTypeDropdown.Text = "CPF";
            var documents = new List<string>();
            documents.Add("CPF");
            var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleDropDownItem1Line, documents);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);

            documentTypeDropdown.Adapter = adapter;
            documentTypeDropdown.Threshold = 4;
            ChangeDocumentType();
        }

        private void SetupDocumentTypeSelectorCPF()
        {
            documentTypeDropdown.Text = "CPF";
            var documents = new List<string>();
            documents.Add("CPF");
            var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleDropDownItem1Line, documents);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);

            documentTypeDropdown.Adapter = adapter;
            documentTypeDropdown.Threshold = 4;
            ChangeDocumentType();
        }

        private void ChangeDocumentType()
        {
            SelectedDocumentType = GetDocumentType();
            SetLimitCharacters();
            SetHint();
        }

        /// <summary>
        /// Swaps in the new-username hint wording and shows it at once; the error message is
        /// unchanged.
        /// </summary>
        public void SetDocumentHintTextInitNewUsername()
        {
            cpfHint = Resources.GetString(Resource.String.document_selector_cpf_entrance_New_Username);
            SetHint();
        }

        /// <summary>
        /// 11 digits + 2 dots + dash = 14 formatted characters.
        /// </summary>
        private void SetLimitCharacters()
        {
            var limit = SelectedDocumentType switch
            {
                DocumentType.CPF => 14,
                _ => throw new SwitchExpressionException(SelectedDocumentType)
            };

            documentNumberEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(limit) });
        }

        /// <summary>
        /// Throws SwitchExpressionException for any dropdown text other than exactly "CPF", empty
        /// included.
        /// </summary>
        private DocumentType GetDocumentType()
        {
            return (documentTypeDropdown.Text) switch
            {
                "CPF" => DocumentType.CPF,
                _ => throw new SwitchExpressionException(documentTypeDropdown.Text)
            };
        }

        private void SetHint()
        {
            parent.Hint = SelectedDocumentType switch
            {
                DocumentType.CPF => cpfHint,
                _ => throw new SwitchExpressionException(SelectedDocumentType)
            };
        }

        /// <summary>
        /// Judges only exactly 11 cleaned digits; any other length leaves isValid false with no
        /// error shown. For example, 22222222222 sets cpfError, while 12345678900 is accepted.
        /// </summary>
        public void ValidateDocument()
        {
            CleanError();
            var code = GetCleanValue();
            if (SelectedDocumentType == DocumentType.CPF && code.Length == 11)
            {
                var lista = arrayInvalidCPF.ToList();
                if (lista.Find(X => X == code) != null && SelectedDocumentType == DocumentType.CPF)
                {
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }

                if (!isValid)
                {
                    var message = SelectedDocumentType == DocumentType.CPF ? cpfError : cpfError;
                    SetError(message);
                }
            }
        }

        private void SetError(string errorMessage)
        {
            parent.Error = errorMessage;
        }

        /// <summary>
        /// Also resets isValid, so callers see false until ValidateDocument succeeds again.
        /// </summary>
        public void CleanError()
        {
            isValid = false;
            parent.Error = null;
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            if (!hasFocus)
            {
                ValidateDocument();
                ActionOnLostFocus?.Invoke();
            }
        }

        public void SetActionOnLostFocus(Action action)
        {
            ActionOnLostFocus = action;
        }

        public bool IsValidValue()
        {
            return isValid;
        }

        private int GetNumberCode(string auxValue, int weight, int total, DocumentType type)
        {
            if (type == DocumentType.CPF)
            {
                for (int i = 0; i < auxValue.Length; i++)
                {
                    total += int.Parse(auxValue.Substring(i, 1)) * weight;
                    weight--;
                }
            }
            else
            {
                for (var i = auxValue.Length - 1; i >= 0; i--)
                {
                    total += int.Parse(auxValue.Substring(i, 1)) * weight;
                    weight++;
                    if (weight > 9)
                        weight = 2;
                }
            }
            return total;
        }

        /// <summary>
        /// For a partial 1234567, firstPart is 5 and one dot goes in at 2, giving 12.345-67. Full
        /// input gives 123.456.789-01.
        /// </summary>
        public string FormatCPF()
        {
            var cpf = GetCleanValue();
            if (cpf.Length > 2)
            {
                var firstPart = cpf.Length - 2;
                var value1 = cpf.Substring(0, firstPart);
                var value2 = cpf.Substring(firstPart, 2);

                if (firstPart >= 4)
                {
                    int posicion = firstPart - 3;
                    value1 = value1.Insert(posicion, ".");

                    if (firstPart >= 7)
                    {
                        int posicion2 = firstPart - 6;
                        value1 = value1.Insert(posicion2, ".");
                    }
                }

                value1 = value1 + "-" + value2;
                value1 = value1.Replace(",", ".");
                return value1;
            }
            return cpf;
        }


        /// <summary>
        /// Assigning Text fires TextChanged, which runs the isRunning-guarded format-and-validate
        /// pass.
        /// </summary>
        public void FormatValue()
        {
            documentNumberEditText.Text = (SelectedDocumentType == DocumentType.CPF) ? FormatCPF() : FormatCPF();
        }

        /// <summary>
        /// Removes only slash, dot and dash, so the value handed to Value and validation is digits
        /// as typed.
        /// </summary>
        private string GetCleanValue()
        {
            return Regex.Replace(documentNumberEditText.Text, @"[\/.\-]", "");
        }

        /// <summary>
        /// Resets the type to CPF and reapplies limit and hint before the text arrives, so the
        /// TextChanged pass that follows formats and validates it.
        /// </summary>
        public string SetCPFValue
        {
            set
            {
                documentTypeDropdown.Text = "CPF";
                ChangeDocumentType();
                documentNumberEditText.Text = value;
            }
        }

        /// <summary>
        /// Cleaned digits without dots or dash.
        /// </summary>
        public string Value => GetCleanValue();
        public string DocumentTypeSelected => (SelectedDocumentType == DocumentType.CPF) ? "CPF" : "CPF";

        public EditText GetEditText()
        {
            return documentNumberEditText;
        }
    }
}
