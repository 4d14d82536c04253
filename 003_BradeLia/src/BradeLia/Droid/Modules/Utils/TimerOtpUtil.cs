/*
 * Runs a five-minute OTP countdown on a System.Timers.Timer that ticks once a second, writing
 * mm:ss into tvTimer and toggling the resend buttons of whichever fragment is attached. Countdown
 * resets the count to 5:00, starts the timer and disables resend. count_down runs on a pool thread
 * and posts every view change to the UI thread through tvTimer, so tvTimer must be set before
 * Countdown. At zero it closes the timer, sets onTime to false and re-enables resend.
 */
using System;
using System.Timers;
using Android.App;
using Android.Widget;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Fragment;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Fragment;

namespace BradeLia.Droid.Modules.Utils
{
    public class TimerOtpUtil
    {
        private System.Timers.Timer aTimer;

        public int mins;
        public int secs;
        public TextView tvTimer { get; set; }
        public bool onTime = true;

        public Step4_SearchSecurityCodeFragment fragmentStep4;
        public VerifyCheckInFragment fragmentVerify;

        public TimerOtpUtil()
        {
            this.aTimer = new System.Timers.Timer();
            this.aTimer.Elapsed += new ElapsedEventHandler(count_down);
        }

        /// <summary>
        /// Returns onTime as it stands when the timer starts, because the ticks that change it run
        /// later on another thread.
        /// </summary>
        public bool Countdown()
        {
            this.mins = 5;
            this.secs = 0;

            this.aTimer.Interval = 1000;
            this.aTimer.Start();

            if (fragmentStep4 != null)
                fragmentStep4.DisableResendButton();
            if (fragmentVerify != null)
                fragmentVerify.DisableResendButton();

            return onTime;
        }

        /// <summary>
        /// Stops and closes the timer so that no further ticks run.
        /// </summary>
        public void endCountDown()
        {
            this.aTimer.Stop();
            this.aTimer.EndInit();
            this.aTimer.Close();
        }

        /// <summary>
        /// Starting from 5:00, the first tick only rolls over to 4:59 without drawing and the
        /// second draws 04:58, while from 0:01 a tick draws 00:00 and then ends the count.
        /// </summary>
        public void count_down(Object sender, EventArgs e)
        {
            if (this.secs > 0)
            {
                this.secs--;
                if (this.secs < 10)
                {
                    // mins stays between 0 and 5, so the fixed leading 0 always gives two digits,
                    // and seconds under 10 get their own leading 0.
                    string text = "0" + this.mins + ":0" + this.secs;
                    this.tvTimer.Post(() => this.tvTimer.Text = text);
                }
                else
                {
                    string text = "0" + this.mins + ":" + this.secs;
                    this.tvTimer.Post(() => this.tvTimer.Text = text);
                }

            }

            if (this.secs <= 0 && this.mins == 0)
            {
                // Closing the timer stops further Elapsed events, and onTime is not set back to
                // true anywhere in this class.
                this.aTimer.Close();
                onTime = false;

                // The resend buttons are views too, so they are enabled on the UI thread.
                this.tvTimer.Post(() =>
                {
                    if (fragmentStep4 != null)
                        fragmentStep4.EnableResendButton();
                    if (fragmentVerify != null)
                        fragmentVerify.EnableResendButton();
                });
            }
            else if (this.secs <= 0 & this.mins != 0)
            {
                this.secs = 59;
                this.mins--;
            }
        }
    }
}
