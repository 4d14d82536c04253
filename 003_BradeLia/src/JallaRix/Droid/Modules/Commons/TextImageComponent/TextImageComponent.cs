/*
 * Builds a tappable row of a title and an icon by inflating view_text_text_image into itself.
 * Configuration is fluent: SetContent fills the text and the image, SetAction stores the callback,
 * and both return this so they can be chained. A click on the container calls whatever action was
 * stored last.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using System;

namespace JallaRix.Droid.Modules.Commons.TextImageComponent
{
    public class TextImageComponent : LinearLayout
    {
        private TextView titleTextView;
        private ImageView imageIcon;
        private ConstraintLayout textImageContainter;
        /// <summary>
        /// Set only by SetAction. The click handler calls it without a null check, so a tap before
        /// SetAction throws NullReferenceException.
        /// </summary>
        private Action action;

        public TextImageComponent(Android.Content.Context context) : base(context) => Init();

        public TextImageComponent(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) => Init();

        public TextImageComponent(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Init();

        private void Init()
        {
            var root = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.view_text_text_image, this);
            this.textImageContainter = this.FindViewById<ConstraintLayout>(Resource.Id.textImageContainter);
            this.titleTextView = root.FindViewById<TextView>(Resource.Id.ctx_Title_TextView);
            this.imageIcon = root.FindViewById<ImageView>(Resource.Id.icon_ImageView);
            SetFieldEvents();
        }

        private void SetFieldEvents()
        {
            textImageContainter.Click += (sender, e) =>
            {
                action();
            };
        }

        /// <summary>
        /// When no icon is passed, the literal default resource id is used as it stands.
        /// </summary>
        public TextImageComponent SetContent(string text, int icon = 2131230925)
        {
            titleTextView.Text = text;
            imageIcon.SetImageResource(icon);
            return this;
        }

        public TextImageComponent SetAction(Action action)
        {
            this.action = action;
            return this;
        }
    }
}
