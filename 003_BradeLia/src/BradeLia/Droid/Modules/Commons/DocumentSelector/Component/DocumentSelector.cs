/*
 * Compound input for a CPF or CNPJ number: a type dropdown plus a number field whose grandparent
 * TextInputLayout shows hint and error. Init inflates the layout, caches messages, wires events,
 * then applies register hints with the dropdown locked to CPF. Each text change reformats the
 * digits with dots, slash and dash, puts the cursor at the end, revalidates and runs the
 * lost-focus callback; losing focus does the same. Validation strips punctuation and needs 11
 * digits for CPF or 14 for CNPJ. It rejects repeated-digit CPFs, checks both mod-11 check digits,
 * and stores the outcome in isValid for IsValidValue.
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
    public class DocumentSelector : LinearLayout, View.IOnFocusChangeListener
    {

        private enum DocumentType
        {
            CPF, CNPJ
        }

        private AutoCompleteTextView documentTypeDropdown;
        private EditText documentNumberEditText;
        private TextInputLayout parent;
        private TextInputLayout documentTypeInputLayout;

        private String cnpjHint;
        private String cnpjError;
        private String cpfHint;
        private String cpfError;

        /// <summary>
        /// Guards TextChanged against its own edit. FormatValue assigns Text, which fires
        /// TextChanged again at once; the nested call sees true, skips formatting and resets the
        /// flag. As a result both calls validate and notify, so one keystroke validates twice.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// Outcome of the last ValidateDocument. CleanError resets it first, so input that is not
        /// exactly full length always reads false.
        /// </summary>
        private bool isValid = false;
        private DocumentType SelectedDocumentType;
        /// <summary>
        /// Every string of eleven equal digits passes the CPF check-digit arithmetic (d times 54
        /// leaves d as the check digit). These values are therefore rejected by lookup before
        /// IsValidCode is reached.
        /// </summary>
        private String[] arrayInvalidCPF = { "00000000000", "11111111111", "22222222222", "33333333333", "44444444444", "55555555555", "66666666666", "77777777777", "88888888888", "99999999999" };
        /// <summary>
        /// Set through SetActionOnLostFocus. It runs after every text change as well as on focus
        /// loss.
        /// </summary>
        private Action ActionOnLostFocus;

        public DocumentSelector(Context context) : base(context)
        {
            Init();
        }

        public DocumentSelector(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public DocumentSelector(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        /// <summary>
        /// FindViews must run first because every later step uses the cached views.
        /// SetDocumentHintTextInitRegister then overwrites the hints loaded by SetMessages.
        /// SelectedDocumentType starts at its default, CPF, and Init installs no length filter;
        /// that waits for ChangeDocumentType or a Set...Init method.
        /// </summary>
        private void Init()
        {
            var view = Inflate(Context, Resource.Layout.view_component_document_selector, this);
            FindViews(view);
            SetMessages();
            SetFieldEvents();
            SetDocumentHintTextInitRegister();
        }

        private void SetFieldEvents()
        {
            // Both dropdown events re-read the type and then reformat the digits already typed
            // into the new pattern.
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

            // Any focus change resets the red error color to black. Losing focus formats,
            // validates and notifies.
            documentNumberEditText.FocusChange += (c, e) =>
            {
                documentNumberEditText.SetTextColor(Color.Black);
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

            documentNumberEditText.TextChanged += (c, e) =>
            {
                if (!isRunning)
                {
                    isRunning = true;
                    FormatValue();
                    // Formatting replaces the whole text, so the cursor is moved to the end and
                    // further typing appends.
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
            documentTypeInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.documentSelector_dropDownMenuLayout);
            // The layout must nest the number field so that its grandparent is a TextInputLayout.
            // Hint and error text are written there, and the as-cast gives null for any other
            // parent type.
            parent = documentNumberEditText.Parent.Parent as TextInputLayout;
        }

        private void SetMessages()
        {
            cpfHint = Context.GetString(Resource.String.document_selector_cpf_hint);
            cpfError = Context.GetString(Resource.String.document_selector_cpf_error);

            cnpjHint = Context.GetString(Resource.String.document_selector_cnpj_hint);
            cnpjError = Context.GetString(Resource.String.document_selector_cnpj_error);
        }

        /// <summary>
        /// Offers both types, starting on CPF. A threshold of 100 characters keeps typed text from
        /// filtering or opening suggestions.
        /// </summary>
        private void SetupDocumentTypeSelector()
        {
            documentTypeDropdown.Text = "CPF";
            var documents = new List<string>();
            documents.Add("CNPJ");
            documents.Add("CPF");
            var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleDropDownItem1Line, documents);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);

            documentTypeDropdown.Adapter = adapter;
            documentTypeDropdown.Threshold = 100;
            ChangeDocumentType();
        }

        /// <summary>
        /// Locks the control to CPF by removing both end icons and making both layouts
        /// non-clickable. It does not touch the adapter or SelectedDocumentType.
        /// </summary>
        private void SetupDocumentTypeSelectorCPF()
        {
            documentTypeDropdown.Text = "CPF";
            parent.SetEndIconDrawable(0);
            parent.Clickable = false;
            documentTypeInputLayout.SetEndIconDrawable(0);
            documentTypeInputLayout.Clickable = false;
        }
        /// <summary>
        /// Limits the list to CNPJ and sets the text, but does not update SelectedDocumentType;
        /// SetDocumentTypeInit sets that right after.
        /// </summary>
        private void SetupDocumentTypeSelectorCnpj()
        {
            documentTypeDropdown.Text = "CNPJ";
            var documents = new List<string>();
            documents.Add("CNPJ");
            var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleDropDownItem1Line, documents);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleDropDownItem1Line);

            documentTypeDropdown.Adapter = adapter;
            documentTypeDropdown.Threshold = 100;
        }

        /// <summary>
        /// Must follow any change of the dropdown text, because the length filter and hint both
        /// depend on the type read here.
        /// </summary>
        private void ChangeDocumentType()
        {
            SelectedDocumentType = GetDocumentType();
            SetLimitCharacters();
            SetHint();
        }


        /// <summary>
        /// CNPJ-only mode: 18-character limit and CNPJ hint.
        /// </summary>
        public void SetDocumentTypeInit()
        {
            SetupDocumentTypeSelectorCnpj();
            SelectedDocumentType = SetDocumentCnpj();
            SetLimitCharacters();
            SetHint();
        }
        /// <summary>
        /// Limit and hint use the type already selected (CPF unless changed), then the dropdown is
        /// locked to CPF.
        /// </summary>
        public void SetDocumentTypeCPFInit()
        {
            SetLimitCharacters();
            SetHint();
            SetupDocumentTypeSelectorCPF();
        }

        /// <summary>
        /// The first SetLimitCharacters uses the old type. SetupDocumentTypeSelector resets the
        /// text to CPF and reapplies through ChangeDocumentType, and the last two calls repeat that
        /// result.
        /// </summary>
        public void SetDocumentTypeCPFCNPJInit()
        {
            SetLimitCharacters();
            SetupDocumentTypeSelector();
            SetLimitCharacters();
            SetHint();
        }

        /// <summary>
        /// Called from Init. Replaces the hints with register-screen wording while leaving the
        /// error messages unchanged.
        /// </summary>
        public void SetDocumentHintTextInitRegister()
        {
            cpfHint = Resources.GetString(Resource.String.document_selector_cpf_entrance_Register);
            cnpjHint = Resources.GetString(Resource.String.document_selector_cnpj_entrance_Register);
            SetupDocumentTypeSelectorCPF();
            SetHint();
        }

        /// <summary>
        /// Limits count formatted characters. CPF is 11 digits + 2 dots + dash = 14
        /// (000.000.000-00), and CNPJ is 14 digits + 2 dots + slash + dash = 18
        /// (00.000.000/0000-00).
        /// </summary>
        private void SetLimitCharacters()
        {
            var limit = SelectedDocumentType switch
            {
                DocumentType.CPF => 14,
                DocumentType.CNPJ => 18,
                _ => throw new SwitchExpressionException(SelectedDocumentType)
            };

            // SetFilters replaces the whole filter array, so only the newest limit applies.
            documentNumberEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(limit) });
        }

        /// <summary>
        /// Any text other than exactly "CNPJ", empty included, maps to CPF.
        /// </summary>
        private DocumentType GetDocumentType()
        {
            DocumentType selected;
            switch (documentTypeDropdown.Text)
            {
                case "CPF":
                    selected = DocumentType.CPF;
                    break;

                case "CNPJ":
                    selected = DocumentType.CNPJ;
                    break;
                default:
                    selected = DocumentType.CPF;
                    break;
            }
            return selected;
        }

        private DocumentType SetDocumentCnpj()
        {
            return DocumentType.CNPJ;
        }

        private void SetHint()
        {
            parent.Hint = SelectedDocumentType switch
            {
                DocumentType.CPF => cpfHint,
                DocumentType.CNPJ => cnpjHint,
                _ => ""
            };
        }

        /// <summary>
        /// Only full-length input is judged. Shorter or longer cleaned values leave isValid false
        /// with no error shown. For example, 111.111.111-11 cleans to eleven ones, matches the
        /// list, and gets red text with cpfError.
        /// </summary>
        public void ValidateDocument()
        {
            CleanError();
            var code = GetCleanValue();
            if ((SelectedDocumentType == DocumentType.CNPJ && code.Length == 14) ||
                (SelectedDocumentType == DocumentType.CPF && code.Length == 11))
            {
                var lista = arrayInvalidCPF.ToList();
                // The repeated-digit lookup applies to CPF only; a 14-digit CNPJ goes straight to
                // the check-digit test.
                if (lista.Find(X => X == code) != null && SelectedDocumentType == DocumentType.CPF)
                {
                    isValid = false;
                }
                else
                {
                    // Receives the raw text, but IsValidCode cleans it again before doing any
                    // arithmetic.
                    if (!IsValidCode(documentNumberEditText.Text, SelectedDocumentType))
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }

                if (!isValid)
                {
                    var message = SelectedDocumentType == DocumentType.CNPJ ? cnpjError : cpfError;
                    // This red stays until the next focus change on the number field sets the text
                    // back to black.
                    documentNumberEditText.SetTextColor(Color.Rgb(230, 20, 0));
                    SetError(message);
                }
            }
        }

        private void SetError(string errorMessage)
        {
            parent.Error = errorMessage;
        }

        /// <summary>
        /// Also resets isValid, so callers see false until a later ValidateDocument succeeds.
        /// </summary>
        public void CleanError()
        {
            isValid = false;
            parent.Error = null;
        }

        /// <summary>
        /// Interface form of the lost-focus handling; it acts on any view this object is set as the
        /// focus listener for.
        /// </summary>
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

        /// <summary>
        /// Returns the stored outcome without revalidating.
        /// </summary>
        public bool IsValidValue()
        {
            return isValid;
        }

        /// <summary>
        /// The raw text is used only for the non-empty and longer-than-two check; the work is done
        /// on cleaned digits, whose last two are the check digits. Any character other than a digit
        /// or the removed / . - makes int.Parse throw.
        /// </summary>
        private bool IsValidCode(string aux, DocumentType type)
        {
            if (!string.IsNullOrEmpty(aux) && aux.Length > 2)
            {
                aux = GetCleanValue();
                var primeraParte = aux.Substring(0, aux.Length - 2);
                var penultimoDigito = aux.Substring(aux.Length - 2, 1);
                var ultimoDigito = aux.Substring(aux.Length - 1, 1);
                int total = 0;
                int peso = type == DocumentType.CNPJ ? 2 : 10;
                total = GetNumberCode(primeraParte, peso, total, type);
                // For CPF the nine leading digits are weighted 10..2: 123456789 sums to 210, 210 %
                // 11 = 1, and 11 - 1 = 10. Results of 10 or 11 become 0.
                var digitoVerificador1 = 11 - ((total) % 11);
                if (digitoVerificador1 >= 10)
                    digitoVerificador1 = 0;

                // The second pass includes the first check digit. CPF weights run 11..2 over ten
                // digits and CNPJ restarts at 2 over thirteen. For example, 1234567890 sums to
                // 255, remainder 2, giving digit 9, so 12345678909 is valid.
                peso = type == DocumentType.CNPJ ? 2 : 11;
                total = 0;
                primeraParte = aux.Substring(0, aux.Length - 1);
                total = GetNumberCode(primeraParte, peso, total, type);
                var digitoVerificador2 = 11 - ((total) % 11);

                if (digitoVerificador2 >= 10)
                    digitoVerificador2 = 0;

                // The digits are compared as strings, which works because the reset above keeps
                // each computed digit to a single character.
                return (digitoVerificador1 + "").Equals(penultimoDigito) && (digitoVerificador2 + "").Equals(ultimoDigito);
            }
            return false;
        }

        /// <summary>
        /// For CPF, weights fall by one from left to right. For CNPJ, weights run 2 to 9 from the
        /// right and wrap to 2, so 12 digits use 2..9 then 2..5.
        /// </summary>
        private int GetNumberCode(string auxValue, int weight, int total, DocumentType type)
        {
            // total is added to rather than overwritten; both callers pass 0. In the CNPJ second
            // pass, thirteen digits get weights 2..9 then 2..6, so the leftmost digit weighs 6.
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
        /// Formats from the right. For 12345678909, firstPart is 9; dots go in at 6 and then 3,
        /// giving 123.456.789-09. For a partial 12345 the result is 123-45, and two digits or fewer
        /// are returned unchanged.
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
        /// Works in two stages. For 12345678901234, the first gives 123456789012-34. In the second,
        /// firstPart is 8, dots go in at 5 and 2, and the slash goes before the last seven
        /// characters: 12.345.678/9012-34.
        /// </summary>
        public string FormatCNPJ()
        {
            // The raw text is kept as the result when the cleaned value has two digits or fewer.
            var documentValue = documentNumberEditText.Text;

            var cnpj = GetCleanValue();
            if (cnpj.Length > 2)
            {
                var firstPart = cnpj.Length - 2;
                var value1 = cnpj.Substring(0, firstPart);
                var value2 = cnpj.Substring(firstPart, 2);
                value1 = value1 + "-" + value2;
                value1 = value1.Replace(",", ".");

                documentValue = value1;
            }


            // At six cleaned digits or fewer, the dashed string is returned with no slash or dots,
            // e.g. 1234-56.
            if (documentValue.Length > 7 && documentValue.Length <= 18)
            {
                cnpj = documentValue;
                var firstPart = cnpj.Length - 7;
                var value1 = cnpj.Substring(0, firstPart);
                var value2 = cnpj.Substring(firstPart, 7);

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

                value1 = value1 + "/" + value2;
                value1 = value1.Replace(",", ".");
                return value1;


            }
            return documentValue;
        }

        /// <summary>
        /// Assigning Text fires TextChanged, which formats and validates again. Formatting starts
        /// from the cleaned digits, so the repeated passes give the same text.
        /// </summary>
        public void FormatValue()
        {
            documentNumberEditText.Text = (SelectedDocumentType == DocumentType.CNPJ) ? FormatCNPJ() : FormatCPF();
        }

        /// <summary>
        /// Removes only slash, dot and dash; spaces and other characters remain.
        /// </summary>
        private string GetCleanValue()
        {
            return Regex.Replace(documentNumberEditText.Text, @"[\/.\-]", "");
        }

        /// <summary>
        /// The type is set before the text, so the TextChanged pass that follows formats and
        /// validates the value as CPF.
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

        public string SetCNPJValue
        {
            set
            {
                documentTypeDropdown.Text = "CNPJ";
                ChangeDocumentType();
                documentNumberEditText.Text = value;
            }
        }

        /// <summary>
        /// Digits without the formatting punctuation.
        /// </summary>
        public string Value => GetCleanValue();
        public string DocumentTypeSelected => (SelectedDocumentType == DocumentType.CNPJ) ? "CNPJ" : "CPF";

        public EditText GetEditText()
        {
            return documentNumberEditText;
        }

        /// <summary>
        /// Reads the dropdown text rather than SelectedDocumentType. The two differ right after a
        /// setup method sets the text without calling ChangeDocumentType.
        /// </summary>
        public bool IsCnpj()
        {
            return GetDocumentType().Equals(DocumentType.CNPJ);
        }

        public bool IsCpf()
        {
            return GetDocumentType().Equals(DocumentType.CPF);
        }
    }
}
