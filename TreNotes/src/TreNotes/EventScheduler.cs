using System;
using System.Windows.Forms;
using System.Collections;
using System.Timers;
using System.Media;
using System.Runtime.CompilerServices;

namespace TreNotes
{
    /// <summary>
    /// Holds the notes with reminders and arms a one-shot timer for the earliest one not yet shown.
    /// Due notes are batched into a single RemindForm.
    /// </summary>
    internal class EventScheduler
    {
        private ArrayList mEvents;
        private ArrayList EventsShown;
        private System.Timers.Timer mTimer;
        /// <summary>
        /// LastTime records the time the most recent scheduling was based on.
        /// </summary>
        private DateTime LastTime;
        private CommonData AppData;
        private RemindForm RemindDlg;
        private Form OwnerForm;
        private ReminderOpenEventHandler _ReminderOpenEvent;

        /// <summary>
        /// Earliest ReminderTime among set, not-yet-shown reminders that fall before now plus 10
        /// days. Returns DateTime.MaxValue when none qualify, which SetNextEvent turns into a
        /// one-minute recheck.
        /// </summary>
        private DateTime GetNextTime(DateTime CurTime)
        {
            StdItem obj1;
            DateTime time1;
            IEnumerator enumerator1 = null;
            obj1 = null;
            enumerator1 = this.mEvents.GetEnumerator();
            time1 = DateTime.MaxValue;
            DateTime time2, time3, time4;
            time4 = DateTime.Now;
            time3 = time4.AddDays(10d);
            while (enumerator1.MoveNext())
            {
                obj1 = (StdItem)enumerator1.Current;
                // Reminders beyond 10 days are skipped so the interval stays bounded; they are
                // picked up on a later recheck.
                if (obj1.ReminderSet && this.EventsShown.IndexOf(obj1) == -1 && DateTime.Compare(obj1.ReminderTime, time3) < 0)
                {
                    DateTime time9;
                    if (DateTime.Compare(obj1.ReminderTime, time1) < 0)
                    {
                        time9 = obj1.ReminderTime;
                    }
                    else
                    {
                        time9 = time1;
                    }
                    time1 = time9;
                }
            }
            time2 = time1;
            return time2;
        }

        /// <summary>
        /// Runs on the owner's UI thread through SynchronizingObject, so touching the form here is
        /// allowed.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string text1;
            StdItem obj1;
            ArrayList list1 = null;
            IEnumerator enumerator1 = null;
            obj1 = null;
            text1 = null;
            SoundPlayer player1 = null;
            DateTime time1;
            try
            {
                list1 = new ArrayList();
                enumerator1 = this.mEvents.GetEnumerator();
                DateTime time2, time3;
                while (enumerator1.MoveNext())
                {
                    obj1 = (StdItem)enumerator1.Current;
                    if (obj1.ReminderSet)
                    {
                        DateTime time4 = e.SignalTime;
                        // Strictly earlier than the signal time. A reminder set for the exact
                        // instant waits for the 1 ms re-arm in SetNextEvent.
                        if (DateTime.Compare(obj1.ReminderTime, time4) < 0)
                        {
                            // EventsShown stops the same note from being added twice while the
                            // dialog is open; it is cleared when the dialog closes.
                            if (this.EventsShown.IndexOf(obj1) != -1)
                            {
                                continue;
                            }
                            list1.Add(obj1);
                            this.EventsShown.Add(obj1);
                        }
                    }
                }
                if (list1.Count > 0)
                {
                    text1 = this.AppData.AppConf.ReminderSound;
                    // A value in parentheses names a bundled sound: "(x)" becomes
                    // StartupPath\x.wav. Any other value is used as a file path.
                    if (text1.IndexOf("(") == 0)
                    {
                        text1 = Application.StartupPath + @"\" + text1.Substring(1, text1.Length - 2) + ".wav";
                    }
                    player1 = new SoundPlayer(text1);
                    // Play is asynchronous, so the dialog appears without waiting for the sound. A
                    // sound file that is missing or unreadable goes unheard, and the dialog still
                    // shows the reminders now marked as shown.
                    try
                    {
                        player1.Play();
                    }
                    catch (Exception)
                    {
                    }
                    if (this.RemindDlg == null)
                    {
                        this.RemindDlg = new RemindForm(this.AppData);
                        time3 = e.SignalTime;
                        this.RemindDlg.LoadEvents(time3, list1);
                        this.RemindDlg.Closed += new EventHandler(this.RemindDlgClosed);
                        this.RemindDlg.ReminderOpen += new RemindForm.ReminderOpenEventHandler(this.DlgReminderOpen);
                        this.RemindDlg.Show();
                    }
                    else
                    {
                        time2 = e.SignalTime;
                        this.RemindDlg.LoadEvents(time2, list1);
                        this.RemindDlg.Activate();
                    }
                }
            }
            finally
            {
                time1 = e.SignalTime;
                this.mTimer.Interval = this.SetNextEvent(time1);
                this.mTimer.Start();
            }
        }

        /// <summary>
        /// Returns the next timer interval in milliseconds, which is always at least 1 because
        /// Timer rejects zero or negative values. Example: next due in 90 s gives 90000; already
        /// past gives 1; none due gives 60000.
        /// </summary>
        private double SetNextEvent(DateTime CurTime)
        {
            this.LastTime = CurTime;
            double num2, num3;
            DateTime time1 = this.GetNextTime(CurTime);
            if (time1 == DateTime.MaxValue)
            {
                num3 = 60000d;
            }
            else
            {
                TimeSpan span1 = time1 - this.LastTime;
                if (span1.TotalMilliseconds <= 0d)
                {
                    num2 = 1d;
                }
                else
                {
                    num2 = span1.TotalMilliseconds;
                }
                num3 = num2;
            }
            return num3;
        }

        private void RemindDlgClosed(object sender, EventArgs e)
        {
            // After the dialog closes, undismissed reminders become eligible again and fire on the
            // next elapse.
            this.EventsShown.Clear();
            this.RemindDlg = null;
            this.OwnerForm.Activate();
        }

        private void DlgReminderOpen(object sender, ReminderOpenEventArgs e)
        {
            this.raise_ReminderOpen(this, e);
        }

        public event ReminderOpenEventHandler ReminderOpen
        {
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

        [SpecialName]
        protected void raise_ReminderOpen(object value0, ReminderOpenEventArgs value1)
        {
            ReminderOpenEventHandler handler1 = null;
            handler1 = this._ReminderOpenEvent;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }

        public EventScheduler(CommonData ComData, Form DlgOwner)
        {
            this.AppData = ComData;
            this.OwnerForm = DlgOwner;
            this.mEvents = new ArrayList();
            this.EventsShown = new ArrayList();
            this.mTimer = new System.Timers.Timer();
            // One-shot: each elapse computes a fresh interval instead of repeating a fixed one.
            this.mTimer.AutoReset = false;
            this.mTimer.SynchronizingObject = DlgOwner;
            this.mTimer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
        }

        public void Close()
        {
            this.mEvents.Clear();
            if (this.RemindDlg != null)
            {
                this.RemindDlg.Close();
            }
        }

        /// <summary>
        /// Ignores duplicates and returns -1 in that case, otherwise the new index.
        /// </summary>
        public int AddEvent(StdItem AEvent)
        {
            int num2 = -1;
            if (this.mEvents.IndexOf(AEvent) == -1)
            {
                num2 = this.mEvents.Add(AEvent);
            }
            return num2;
        }

        /// <summary>
        /// Walks the tree recursively and collects set reminders. It does not check for duplicates,
        /// unlike AddEvent.
        /// </summary>
        public void LoadEvents(BasicItem Root)
        {
            StdItem item1;
            IEnumerator enumerator1 = null;
            item1 = null;
            enumerator1 = Root.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                item1 = (StdItem)enumerator1.Current;
                if (item1.ReminderSet)
                {
                    this.mEvents.Add(item1);
                }
                if (item1.Count > 0)
                {
                    this.LoadEvents(item1);
                }
            }
        }

        /// <summary>
        /// Throws if iIndex is out of range. Remove takes out the first equal element.
        /// </summary>
        public void RemoveEvent(int iIndex)
        {
            this.mEvents.Remove(this.mEvents[iIndex]);
        }

        public void Start()
        {
            DateTime time1 = DateTime.Now;
            // Arms the timer from the current time; must run after events are loaded or it simply
            // rechecks in a minute.
            this.mTimer.Interval = this.SetNextEvent(time1);
            this.mTimer.Start();
        }

        public void Stop()
        {
            this.mTimer.Stop();
        }

        public delegate void ReminderOpenEventHandler(object sender, ReminderOpenEventArgs e);
    }
}
