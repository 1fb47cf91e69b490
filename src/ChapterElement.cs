/*
 * Fills one chapter cell in a chapter list: title, level range, lock state, star progress, the
 * stars needed to unlock it, and a preview image. SetChapterListInfo must run before a click,
 * because OnButtonClicked hands the stored ChapterInfo to the callback set by
 * RegisterClickListener. The preview is looked up in three places in turn, reusing LevelImageCache
 * entries keyed by the path string.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.IO;

public class ChapterElement : MonoBehaviour {

	public Text chapterText;
	public Text levelInfoText;
	public GameObject passedImage;
	public GameObject lockedImage;
	public GameObject unlockInfo;
	public RawImage screenshotImage;
	public Text starNumToUnlock;

	public Text passedText;

	private ChapterInfo info;
	private Action<ChapterInfo> clickCallback;

	public void SetChapterListInfo (ChapterInfo chapterCellInfo) {

		info = chapterCellInfo;
		chapterText.text = chapterCellInfo.Name;

		// The range is hidden for a chapter that starts at level 1. Otherwise, for example,
		// startLevel 11 with LevelCount 10 shows the display levels for 11 and 20.
		if (chapterCellInfo.startLevel == 1) {
			levelInfoText.gameObject.SetActive (false);
		} else {
			levelInfoText.gameObject.SetActive (true);
			levelInfoText.text = GameRecord.GetDisplayLevel (chapterCellInfo.startLevel) + "-" +
				GameRecord.GetDisplayLevel (chapterCellInfo.startLevel + chapterCellInfo.LevelCount - 1);
		}
		passedImage.SetActive (false);

		// Chapter id 1 never shows the lock, whatever IsLocked says.
		if (info.id == 1) {
			lockedImage.SetActive (false);
			unlockInfo.SetActive (false);
		} else {
			lockedImage.SetActive (info.IsLocked);
			unlockInfo.SetActive (info.IsLocked);
		}

		if (info.IsTutorial) {
			passedText.gameObject.SetActive (false);
		} else {
			passedText.gameObject.SetActive (true);
			// Counts three stars per level, so a 10-level chapter reads like 17/30.
			passedText.text = string.Format ("{0}/{1}", info.Star, info.LevelCount * 3);
		}

		// The unlock cost comes from the chapter holding the level just before this one. If no
		// such chapter is found, the label is blank.
		ChapterInfo infoPrevious = GameRecord.GetChapterByLevel (info.startLevel - 1);
		if (infoPrevious != null) {
			starNumToUnlock.text = string.Format ("{0}",infoPrevious.UnlockNextChapterStarNum);
		} else {
			starNumToUnlock.text = string.Empty;
		}
		setScreenshotImg ();
	}

	public void RegisterClickListener (Action<ChapterInfo> callback) {
		clickCallback = callback;
	}

	public void OnButtonClicked () {
		if (clickCallback != null) {
			clickCallback (info);
		}
	}

	/// <summary>
	/// Tries the passed-screenshot file first. A cached texture for it is used only while that file
	/// exists; otherwise the next source is tried.
	/// </summary>
	public void setScreenshotImg() {
		int levelId = info.StartLevelId;
		string path = Utils.ImageUtil.GetPassedScreenshotFilePath (true, levelId);

		Texture2D texture = LevelImageCache.Instance.GetCachedImage (path);
		if (File.Exists (path)) {
			screenshotImage.gameObject.SetActive(true);
			if (texture != null) {
				screenshotImage.texture = texture;
			} else {
				Texture2D image = Utils.ImageUtil.LoadImageFromFile (path);
				screenshotImage.texture = image;
				LevelImageCache.Instance.CacheImage (path, image);
			}
		} else {
			LoadAndShowFromAndroidPath (path, levelId, texture);
		}
	}

	private void LoadAndShowFromAndroidPath (string path, int levelId, Texture2D texture) {
		// The incoming path and texture are replaced here, so the lookup restarts with the general
		// screenshot path. A cache hit is used without checking that the file exists.
		path = Utils.ImageUtil.GetScreenshotFilePath (true, levelId);
		texture = LevelImageCache.Instance.GetCachedImage (path);
		if (texture != null) {
			screenshotImage.gameObject.SetActive(true);
			screenshotImage.texture = texture;
		}else if (File.Exists (path)) {
			screenshotImage.gameObject.SetActive(true);
			Texture2D image = Utils.ImageUtil.LoadImageFromFile (path);
			screenshotImage.texture = image;
			LevelImageCache.Instance.CacheImage (path, image);
		} else {
			LoadAndShowFromResources (path, levelId, texture);
		}
	}

	private void LoadAndShowFromResources (string path, int levelId, Texture2D texture) {
		path = "Screenshots/" + levelId;
		texture = LevelImageCache.Instance.GetCachedImage (path);
		if (texture != null) {
			screenshotImage.gameObject.SetActive(true);
			screenshotImage.texture = texture;
		} else {
			texture = Utils.ImageUtil.LoadTextureFromResources (path);
			if (texture != null) {
				screenshotImage.gameObject.SetActive(true);
				screenshotImage.texture = texture;
				LevelImageCache.Instance.CacheImage (path, texture);
			} else {
				// 去掉截图显示，改为使用统一颜色的背景。
				screenshotImage.gameObject.SetActive(false);
				screenshotImage.texture = null;
			}
		}
	}
}
