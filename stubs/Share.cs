// Stand-in for the native share plug-in (VoxelBusters.NativePlugins): no share sheet exists
// here, so ShowView prints the text and the image's path.
using System;

namespace VoxelBusters.NativePlugins
{
	public class ShareSheet
	{
		public string Text;
		internal string imagePath;
		public void AttachImageAtPath(string path) { imagePath = path; }
	}

	public class UI
	{
		public void SetPopoverPointAtLastTouchPosition() { }
	}

	public class Sharing
	{
		public void ShowView(ShareSheet sheet, Action<string> onCompletion)
		{
			Console.WriteLine("share: " + sheet.Text + " [image " + sheet.imagePath + "]");
		}
	}

	public static class NPBinding
	{
		public static UI UI = new UI();
		public static Sharing Sharing = new Sharing();
	}
}
