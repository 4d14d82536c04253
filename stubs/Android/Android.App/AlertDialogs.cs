// Stand-in for Android's alert and date picker dialogs: an alert shows its title, its items (a tap on
// one tells the items' listener and closes it) and its button; a date picker dialog holds a date picker
// (the date is typed as dd/MM/yyyy and kept within its limits) and tells the picked date on OK. Their
// views carry framework ids (android:title, android:list, android:button1, android:datePicker).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        /// <summary>The item's position, or -1 for the positive button.</summary>
        public int Which { get; }
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        internal static int FrameworkId(string name) => ResourceTable.IdOf("Id", "android:" + name);

        internal Button AddButton(LinearLayout content, string text, Action onClick)
        {
            var button = new Button(Context) { Id = FrameworkId("button1"), Text = text };
            button.Click += (s, e) =>
            {
                Dismiss();
                onClick();
            };
            content.AddView(button);
            return button;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string title, positiveText;
            private string[] items;
            private EventHandler<DialogClickEventArgs> itemsHandler, positiveHandler;

            public Builder(Context context) => this.context = context;

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                itemsHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positiveText = text;
                positiveHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                var content = new LinearLayout(context) { Orientation = Orientation.Vertical };
                if (title != null) content.AddView(new TextView(context) { Id = FrameworkId("title"), Text = title });
                if (items != null)
                {
                    var list = new ListView(context) { Id = FrameworkId("list") };
                    var handler = itemsHandler;
                    for (int i = 0; i < items.Length; i++)
                    {
                        int which = i;
                        var item = new TextView(context) { Text = items[i] };
                        item.Click += (s, e) =>
                        {
                            dialog.Dismiss();
                            handler?.Invoke(dialog, new DialogClickEventArgs(which));
                        };
                        list.AddView(item);
                    }
                    content.AddView(list);
                }
                if (positiveText != null)
                {
                    var handler = positiveHandler;
                    dialog.AddButton(content, positiveText, () => handler?.Invoke(dialog, new DialogClickEventArgs(-1)));
                }
                dialog.SetContentView(content);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, int themeResId, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            DatePicker = new DatePicker(context) { Id = FrameworkId("datePicker") };
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            var content = new LinearLayout(context) { Orientation = Orientation.Vertical };
            content.AddView(DatePicker);
            AddButton(content, "OK", () => callBack?.Invoke(this, new DateSetEventArgs(DatePicker.Date)));
            SetContentView(content);
        }

        public DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) => Date = date;
            public DateTime Date { get; }
        }
    }
}

namespace Android.Widget
{
    /// <summary>
    /// The date it shows, typed as dd/MM/yyyy; a date outside MinDate..MaxDate is taken to the nearest
    /// limit. It takes no focus from the screen under its dialog.
    /// </summary>
    public class DatePicker : EditText
    {
        private DateTime date = DateTime.Today;

        public DatePicker(Context context) : base(context) { }

        /// <summary>Limits in milliseconds since 1970-01-01, as on Android.</summary>
        public long MinDate { get; set; } = long.MinValue;
        public long MaxDate { get; set; } = long.MaxValue;

        public DateTime Date
        {
            get
            {
                var ms = (long)(date - new DateTime(1970, 1, 1)).TotalMilliseconds;
                return new DateTime(1970, 1, 1).AddMilliseconds(Math.Clamp(ms, MinDate, MaxDate)).Date;
            }
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            date = new DateTime(year, month + 1, dayOfMonth);
            Text = date.ToString("dd/MM/yyyy");
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (DateTime.TryParseExact(value, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var typed))
                    date = typed;
            }
        }
    }
}
