/*
 * Reusable control that inflates a layout holding a title, an icon and a clickable container, and
 * forwards taps on the container to an Action supplied by the caller. All three constructors run
 * the same Init, which inflates the layout, caches the child views and then wires the click.
 * SetContent and SetAction each return this so they can be chained, for instance
 * SetContent(text).SetAction(handler).
 */
using System;


using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Xamarin.Essentials;
using static BradeLia.Droid.Resource;

namespace BradeLia.Droid.Modules.Commons.TextImageComponent
{

    public class TextImageComponent : LinearLayout
    {
        private TextView titleTextView;
        private ImageView imageIcon;
        private ConstraintLayout textImageContainter;
        Action action;

        public TextImageComponent(Context context) : base(context)
        {
            Init();
        }

        public TextImageComponent(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public TextImageComponent(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        /// <summary>
        /// Inflating with this as the root attaches the layout and returns this view, so lookups on
        /// this or on containerView reach the same children. The views must be cached before
        /// SetFieldEvents subscribes to the container.
        /// </summary>
        void Init()
        {
            LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(Context.LayoutInflaterService);
            View containerView = inflater.Inflate(Resource.Layout.TextImageComponent, this);
            this.textImageContainter = this.FindViewById<ConstraintLayout>(Resource.Id.textImageContainter);
            this.titleTextView = containerView.FindViewById<TextView>(Resource.Id.titleTextView);
            this.imageIcon = containerView.FindViewById<ImageView>(Resource.Id.imageIcon);
            SetFieldEvents();
        }

        private void SetFieldEvents()
        {
            // The handler invokes the stored action directly, so SetAction has to have supplied
            // one before the first tap.
            this.textImageContainter.Click += (s, e) => action();
        }

        /// <summary>
        /// The icon defaults to a calendar drawable when none is given. The text and icon replace
        /// whatever was shown before.
        /// </summary>
        public TextImageComponent SetContent(string text, int icon = Resource.Drawable.ic_calendario_01_de_fio)
        {
            this.titleTextView.Text = text;
            this.imageIcon.SetImageResource(icon);
            return this;
        }

        public TextImageComponent SetAction(Action action)
        {
            this.action = action;
            return this;
        }
    }    
}
