// Stand-in for the EasySDK share and feedback SDK: prints what it would share or open. Not EasySDK's code.
using System;

public static class EasySDK
{
	public static void CallShare (string title, string content) { Console.WriteLine ("EasySDK share: " + title + " / " + content); }
	public static void CallFeedBack () { Console.WriteLine ("EasySDK: feedback page opens"); }
}
