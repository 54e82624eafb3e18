/*
 * Holds a push notification's message text and its timing, given either as a delay in seconds or
 * as a calendar date and time.
 */
using UnityEngine;

public class IOSPushOption
{
	protected string mContent;

	/// <summary>
	/// The delay and every date and time field start at -1 until they are assigned.
	/// </summary>
	protected int mAfterTimeSecond = -1;
		
	protected int mYear = -1;
	protected int mMonth = -1;
	protected int mDay = -1;

	protected int mHours = -1;
	protected int mMinute = -1;
	
	public IOSPushOption()
	{
	}
	
	/// <summary>
	/// Sets the five date and time fields together but leaves AfterTimeSecond as it was, so both
	/// kinds of timing can be set at once.
	/// </summary>
	public void setPushTime(int year, int month, int day, int hours, int minute)
	{
		mYear = year;
		mMonth = month;
		mDay = day;
		
		mHours = hours;
		mMinute = minute;
	}
	
	public int AfterTimeSecond {
		get { return mAfterTimeSecond; }
		set { mAfterTimeSecond = value; }
	}

	public int Year {
		get { return mYear; }
		set { mYear = value; }
	}

	public int Month {
		get { return mMonth; }
		set { mMonth = value; }
	}
	
	public int Day {
		get { return mDay; }
		set { mDay = value; }
	}

	public int Hours {
		get { return mHours; }
		set { mHours = value; }
	}
	
	public int Minute {
		get { return mMinute; }
		set { mMinute = value; }
	}

	public string Content {
		get { return mContent; }
		set { mContent = value; }
	}
}
