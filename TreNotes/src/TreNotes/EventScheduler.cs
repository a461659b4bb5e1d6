/*
 * Watches a set of StdItem reminders and shows a RemindForm when their times pass. Start arms a
 * one-shot timer for the earliest pending reminder. Each Timer_Elapsed collects every reminder
 * whose time has passed and records it in EventsShown so it is not listed twice. It then plays the
 * configured sound, fills or reuses the dialog, and schedules the next run. Closing the dialog
 * empties EventsShown, so reminders that are still set become due again on a later run, and the
 * dialog's ReminderOpen is re-raised as this class's own event.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Timers;
using System.Media;
using System.Runtime.CompilerServices;

namespace TreNotes
{
    internal class EventScheduler
    {
        /// <summary>
        /// Items tracked for reminders, filled by AddEvent or LoadEvents. Timer_Elapsed and
        /// GetNextTime read it on the UI thread.
        /// </summary>
        private ArrayList mEvents;
        /// <summary>
        /// Items already put into the open dialog. It stops Timer_Elapsed from listing an item
        /// twice and stops GetNextTime from scheduling it again; RemindDlgClosed empties it.
        /// </summary>
        private ArrayList EventsShown;
        private System.Timers.Timer mTimer;
        private DateTime LastTime;
        private CommonData AppData;
        /// <summary>
        /// The single open reminder dialog, or null. New due items are appended to it instead of
        /// opening a second window.
        /// </summary>
        private RemindForm RemindDlg;
        private Form OwnerForm;
        private ReminderOpenEventHandler _ReminderOpenEvent;

        /// <summary>
        /// Returns the earliest ReminderTime among set, not-yet-shown items that falls before now
        /// plus 10 days, or DateTime.MaxValue if there is none. The horizon keeps the resulting
        /// timer interval to at most about 10 days, well below the Int32.MaxValue millisecond limit
        /// of Timer.Interval.
        /// </summary>
        private DateTime GetNextTime(DateTime CurTime)
        {
            StdItem EventItem;
            DateTime NextTime;
            IEnumerator EventEnum = null;
            EventItem = null;
            EventEnum = this.mEvents.GetEnumerator();
            NextTime = DateTime.MaxValue;
            DateTime Horizon = DateTime.Now.AddDays(10d);
            while (EventEnum.MoveNext())
            {
                EventItem = (StdItem)EventEnum.Current;
                if (EventItem.ReminderSet && this.EventsShown.IndexOf(EventItem) == -1 && DateTime.Compare(EventItem.ReminderTime, Horizon) < 0)
                {
                    if (DateTime.Compare(EventItem.ReminderTime, NextTime) < 0)
                    {
                        NextTime = EventItem.ReminderTime;
                    }
                }
            }
            return NextTime;
        }

        /// <summary>
        /// Runs on the owner form's thread because SynchronizingObject is set, so it may create and
        /// show the dialog.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string SoundFile;
            StdItem EventItem;
            ArrayList DueItems = null;
            IEnumerator EventEnum = null;
            EventItem = null;
            SoundFile = null;
            SoundPlayer Player = null;
            try
            {
                DueItems = new ArrayList();
                EventEnum = this.mEvents.GetEnumerator();
                while (EventEnum.MoveNext())
                {
                    EventItem = (StdItem)EventEnum.Current;
                    if (EventItem.ReminderSet)
                    {
                        // Only times strictly before the signal time count. A reminder exactly at
                        // SignalTime waits for the next run, which SetNextEvent arms at 1 ms.
                        if (DateTime.Compare(EventItem.ReminderTime, e.SignalTime) < 0)
                        {
                            if (this.EventsShown.IndexOf(EventItem) != -1)
                            {
                                continue;
                            }
                            DueItems.Add(EventItem);
                            this.EventsShown.Add(EventItem);
                        }
                    }
                }
                if (DueItems.Count > 0)
                {
                    SoundFile = this.AppData.AppConf.ReminderSound;
                    // A sound name written in parentheses names a bundled file. For example,
                    // "(Chime)" becomes StartupPath\Chime.wav, and any other value is used as a
                    // path as it stands.
                    if (SoundFile.IndexOf("(") == 0)
                    {
                        SoundFile = Application.StartupPath + @"\" + SoundFile.Substring(1, SoundFile.Length - 2) + ".wav";
                    }
                    Player = new SoundPlayer(SoundFile);
                    // Play is asynchronous, so the dialog appears without waiting for the sound. A
                    // sound file that is missing or unreadable goes unheard, and the dialog still
                    // shows the reminders now marked as shown.
                    try
                    {
                        Player.Play();
                    }
                    catch (Exception)
                    {
                    }
                    // The first batch creates and wires the dialog. Later batches while it is open
                    // are appended to its list, and the dialog is brought to the front.
                    if (this.RemindDlg == null)
                    {
                        this.RemindDlg = new RemindForm(this.AppData);
                        this.RemindDlg.LoadEvents(e.SignalTime, DueItems);
                        this.RemindDlg.Closed += new EventHandler(this.RemindDlgClosed);
                        this.RemindDlg.ReminderOpen += new RemindForm.ReminderOpenEventHandler(this.DlgReminderOpen);
                        this.RemindDlg.Show();
                    }
                    else
                    {
                        this.RemindDlg.LoadEvents(e.SignalTime, DueItems);
                        this.RemindDlg.Activate();
                    }
                }
            }
            finally
            {
                // Runs even if collecting or showing reminders throws. AutoReset is false, so
                // without this restart the scheduler would never fire again.
                this.mTimer.Interval = this.SetNextEvent(e.SignalTime);
                this.mTimer.Start();
            }
        }

        /// <summary>
        /// Records CurTime and turns the next reminder into a timer interval in milliseconds. With
        /// nothing pending it rechecks after 60000 ms. A reminder at 10:05:00 seen at 10:00:00
        /// gives 300000, and one already past gives 1, since the interval must be positive.
        /// </summary>
        private double SetNextEvent(DateTime CurTime)
        {
            this.LastTime = CurTime;
            double Interval;
            DateTime NextTime = this.GetNextTime(CurTime);
            if (NextTime == DateTime.MaxValue)
            {
                Interval = 60000d;
            }
            else
            {
                TimeSpan Wait = NextTime - this.LastTime;
                if (Wait.TotalMilliseconds <= 0d)
                {
                    Interval = 1d;
                }
                else
                {
                    Interval = Wait.TotalMilliseconds;
                }
            }
            return Interval;
        }

        /// <summary>
        /// Forgetting the shown items lets any reminder that was not dismissed be listed again at
        /// the next timer run. Focus then goes back to the owner form.
        /// </summary>
        private void RemindDlgClosed(object sender, EventArgs e)
        {
            this.EventsShown.Clear();
            this.RemindDlg = null;
            this.OwnerForm.Activate();
        }

        /// <summary>
        /// Forwards an Open click in the dialog, with the scheduler as sender instead of the
        /// dialog.
        /// </summary>
        private void DlgReminderOpen(object sender, ReminderOpenEventArgs e)
        {
            this.OnReminderOpen(this, e);
        }

        public event ReminderOpenEventHandler ReminderOpen
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._ReminderOpenEvent = (ReminderOpenEventHandler)Delegate.Combine(this._ReminderOpenEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._ReminderOpenEvent = (ReminderOpenEventHandler)Delegate.Remove(this._ReminderOpenEvent, value);
            }
        }

        protected void OnReminderOpen(object sender, ReminderOpenEventArgs e)
        {
            // Copying to a local first means a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            ReminderOpenEventHandler Handler = this._ReminderOpenEvent;
            if (Handler != null)
            {
                Handler(sender, e);
            }
        }

        public EventScheduler(CommonData ComData, Form DlgOwner)
        {
            this.AppData = ComData;
            this.OwnerForm = DlgOwner;
            this.mEvents = new ArrayList();
            this.EventsShown = new ArrayList();
            this.mTimer = new System.Timers.Timer();
            // One-shot timer: each run is re-armed with a fresh interval from SetNextEvent instead
            // of repeating at a fixed rate.
            this.mTimer.AutoReset = false;
            this.mTimer.SynchronizingObject = DlgOwner;
            this.mTimer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
        }

        /// <summary>
        /// Closing the dialog here also runs RemindDlgClosed, which clears EventsShown and
        /// activates the owner form.
        /// </summary>
        public void Close()
        {
            this.mEvents.Clear();
            if (this.RemindDlg != null)
            {
                this.RemindDlg.Close();
            }
        }

        /// <summary>
        /// Returns the new index, or -1 when an equal item is already tracked.
        /// </summary>
        public int AddEvent(StdItem AEvent)
        {
            int iIndex = -1;
            if (this.mEvents.IndexOf(AEvent) == -1)
            {
                iIndex = this.mEvents.Add(AEvent);
            }
            return iIndex;
        }

        /// <summary>
        /// Walks the item tree depth-first and adds every item with ReminderSet, without the
        /// duplicate check that AddEvent makes.
        /// </summary>
        public void LoadEvents(BasicItem Root)
        {
            StdItem AItem;
            IEnumerator ChildEnum = null;
            AItem = null;
            ChildEnum = Root.GetEnumerator();
            while (ChildEnum.MoveNext())
            {
                AItem = (StdItem)ChildEnum.Current;
                if (AItem.ReminderSet)
                {
                    this.mEvents.Add(AItem);
                }
                if (AItem.Count > 0)
                {
                    this.LoadEvents(AItem);
                }
            }
        }

        /// <summary>
        /// Removes the first occurrence of the item at iIndex. An index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveEvent(int iIndex)
        {
            this.mEvents.Remove(this.mEvents[iIndex]);
        }

        /// <summary>
        /// Must follow loading the events, because the first interval is computed from mEvents as
        /// it stands at this call.
        /// </summary>
        public void Start()
        {
            this.mTimer.Interval = this.SetNextEvent(DateTime.Now);
            this.mTimer.Start();
        }

        public void Stop()
        {
            this.mTimer.Stop();
        }

        public delegate void ReminderOpenEventHandler(object sender, ReminderOpenEventArgs e);
    }
}
