/*
 * Sums wall-clock time between Update calls and reports when the sum reaches the check span; Reset
 * zeroes the sum but keeps the last timestamp.
 */
using System;
using System.Windows.Forms;

internal class TimedCheck
{
	private TimeSpan mInterval;
	private TimeSpan mCheck;
	private DateTime mLastTime;

	public TimedCheck(TimeSpan CheckSpan)
	{
		mCheck = CheckSpan;

		DateTime Now = DateTime.Now;
		mLastTime = Now;
	}

	public void Update()
	{
		DateTime Now = DateTime.Now;
		TimeSpan Tot = Now - mLastTime;

		mInterval = mInterval + Tot;
		mLastTime = Now;
	}

	public bool TimeReached()
	{
		return(TimeSpan.Compare(mCheck, mInterval) <= 0);
	}

	public void Reset()
	{
		mInterval = TimeSpan.Zero;
	}
}
