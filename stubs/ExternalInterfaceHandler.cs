// The native bridge stand-in: the phone's ads, screenshots and local notifications.
// It shows none of them and prints one line per request.
using System;

public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Video_Ads
}

public class ExternalInterfaceHandler
{
	public delegate void RequestCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	public static bool IsLocalNotificationEnabled;

	private static ExternalInterfaceHandler mInstance;
	private bool mbVideosWatched;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}

	/// <summary>
	/// No ad is shown. A video is answered "false" (not watched) unless AnswerVideos(true) was
	/// called.
	/// </summary>
	public void SendRequest(eEXTERNAL_REQ_TYPE pReqType, string pRequestedId, RequestCallBack pCallBack)
	{
		if (pReqType == eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			string tStatus = mbVideosWatched ? "true" : "false";
			Console.WriteLine("[bridge] Show_Video_Ads " + pRequestedId + ": " + tStatus);
			if (pCallBack != null)
			{
				pCallBack(pReqType, pRequestedId, tStatus);
			}
		}
		else
		{
			Console.WriteLine("[bridge] " + pReqType + ": no ad");
		}
	}

	/// <summary>
	/// For tests: whether the next videos count as watched.
	/// </summary>
	public void AnswerVideos(bool pWatched)
	{
		mbVideosWatched = pWatched;
	}

	public void CaptureScreenShot()
	{
		Console.WriteLine("[bridge] CaptureScreenShot: no screenshot");
	}
}
