// Stand-in for the native share plug-in (VoxelBusters.NativePlugins): no share sheet exists
// here, so ShowView prints the text and the image's path, or that it is missing.
using System;
using System.IO;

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
			Console.WriteLine("share: " + sheet.Text + (File.Exists(sheet.imagePath) ? " [image " : " [missing image ") + sheet.imagePath + "]");
		}
	}

	public static class NPBinding
	{
		public static UI UI = new UI();
		public static Sharing Sharing = new Sharing();
	}
}
