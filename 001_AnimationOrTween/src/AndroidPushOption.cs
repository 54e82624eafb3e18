/*
 * Holds the Android-only settings of a local push notification. It extends the shared
 * IOSPushOption content and schedule fields with ticker, title, image resource names, type,
 * category and sound, vibration and popup flags, all as plain get/set properties.
 */
using UnityEngine;

public class AndroidPushOption : IOSPushOption 
{
	private string mTicker;
	private string mTitle;

	private string mImageResName;
	private string mGameLogoResName;

	private int mNotiType;
	/// <summary>
	/// Category starts at -1, while every other field here starts at null, 0 or false.
	/// </summary>
	private int mCategory = -1;

	private bool mVibrateEnabled;
	private bool mRingingEnabled;

	private bool mIsPopup;

	public AndroidPushOption()
	{
	}
	
	public string Ticker {
		get { return mTicker; }
		set { mTicker = value; }
	}

	public string Title {
		get { return mTitle; }
		set { mTitle = value; }
	}

	public string ImageResName {
		get { return mImageResName; }
		set { mImageResName = value; }
	}

	public string GameLogoResName {
		get { return mGameLogoResName; }
		set { mGameLogoResName = value; }
	}

	public int NotiType {
		get { return mNotiType; }
		set { mNotiType = value; }
	}

	public int Category {
		get { return mCategory; }
		set { mCategory = value; }
	}

	public bool VibrateEnabled {
		get { return mVibrateEnabled; }
		set { mVibrateEnabled = value; }
	}

	public bool RingingEnabled {
		get { return mRingingEnabled; }
		set { mRingingEnabled = value; }
	}

	public bool IsPopup {
		get { return mIsPopup; }
		set { mIsPopup = value; }
	}
}
