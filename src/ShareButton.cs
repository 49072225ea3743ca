/*
 * Captures a screenshot and opens the native share sheet with it and a message, which is either
 * the player's team name plus the caller's text or the best score.
 */
using VoxelBusters.NativePlugins;
using UnityEngine;
using System.Collections;

public class ShareButton : MonoBehaviour {

	const string screenshotPath = "Screenshot.png";

	public void ShareChampionshipResult(string text)
	{
		// Both share methods write to and attach the same file, so each share overwrites the
		// previous screenshot.
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + screenshotPath);
		ShareSheet shareSheet = new ShareSheet();
		shareSheet.AttachImageAtPath(Application.persistentDataPath + "/" + screenshotPath);
		// The caller's text follows the team name directly, so the caller must supply any leading
		// space.
		shareSheet.Text = Championship.playersTeam.teamName + text +
			"\nhttps://play.google.com/store/apps/details?id=com.example.soccergame";
		// Places the sheet's popover at the last touch position before it is shown.
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		StartCoroutine(ShowView(shareSheet));
	}
	
	public void ShareBestScores()
	{
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + screenshotPath);
		ShareSheet shareSheet = new ShareSheet();
		shareSheet.AttachImageAtPath(Application.persistentDataPath + "/" + screenshotPath);
		shareSheet.Text = "My best scores is " + GameManager.BestScores + "!" +
			"\nhttps://play.google.com/store/apps/details?id=com.example.soccergame";
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		StartCoroutine(ShowView(shareSheet));
	}

	// The screenshot is written at the end of the frame, so the sheet opens on the next one.
	IEnumerator ShowView(ShareSheet shareSheet)
	{
		yield return null;
		NPBinding.Sharing.ShowView(shareSheet, null);
	}
}
