// Stand-in for the ads service: always ready; "showing" an ad writes one line and reports it watched to the end.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public static class Advertisement
	{
		public static bool IsReady() { return true; }

		public static void Show(System.Action<ShowResult> resultCallback)
		{
			System.Console.WriteLine("ad: shown to the end");
			resultCallback(ShowResult.Finished);
		}
	}
}
