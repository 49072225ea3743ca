using VoxelBusters.NativePlugins;
using UnityEngine;

public class ShareButton : MonoBehaviour {

	const string screenshotPath = "Screenshot.png";

	public void ShareChampionshipResult(string text)
	{
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + screenshotPath);
		ShareSheet shareSheet = new ShareSheet();
		shareSheet.AttachImageAtPath(Application.persistentDataPath + "/" + screenshotPath);
		shareSheet.Text = Championship.playersTeam.teamName + text +
			"\nhttps://play.google.com/store/apps/details?id=com.example.soccergame";
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShowView(shareSheet, null);
	}
	
	public void ShareBestScores()
	{
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + screenshotPath);
		ShareSheet shareSheet = new ShareSheet();
		shareSheet.AttachImageAtPath(Application.persistentDataPath + "/" + screenshotPath);
		shareSheet.Text = "My best scores is " + GameManager.BestScores + "!" +
			"\nhttps://play.google.com/store/apps/details?id=com.example.soccergame";
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShowView(shareSheet, null);
	}
}
