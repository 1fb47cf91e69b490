/*
 * Fills one level cell with its number, lock, three star icons, a game-center button and a
 * screenshot, then forwards clicks to a registered callback. The game-center listener is added in
 * Start and removed in OnDestroy, so it does not outlive the cell. The screenshot lookup matches
 * ChapterElement's, except that the passed screenshot is used only for a passed level and the id
 * goes through GetRealLevelId.
 */
using System.IO;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelElement : MonoBehaviour {

	public Text levelText;
	public GameObject passedImage;
	public GameObject lockedImage;
	public RawImage screenshotImage;
	public Button gameCenter;
	public Image star1;
	public Image star2;
	public Image star3;
	public Sprite starFill;
	public Sprite starEmpty;

	private LevelCellInfo info;
	private Action<LevelCellInfo> clickCallback;

	void Start() {
		if (gameCenter != null) {
			gameCenter.onClick.AddListener (OnGameCenterClicked);
		}
	}

	void OnDestroy() {
		if (gameCenter != null) {
			gameCenter.onClick.RemoveListener (OnGameCenterClicked);
		}
	}

	public void SetLevelListInfo (LevelCellInfo levelCellInfo) {

		info = levelCellInfo;
		// Used only for the tutorial check on the stars below.
		ChapterInfo chapter = GameRecord.GetChapterByLevel (info.Level);
		
		levelText.text = GameRecord.GetDisplayLevel (levelCellInfo.Level).ToString ();
		
		if (passedImage != null) {
			passedImage.SetActive (false);
		}
		lockedImage.SetActive (info.IsLocked);
		int levelStar = info.Star;

		// Shown for any passed level in challenge mode; otherwise shown only for a passed
		// non-tutorial level with all 3 stars.
		if ((SceneNavigator.mIsChallenge && info.IsPassed) || (!GameRecord.IsTutorialLevel(info.Level) && info.IsPassed && levelStar == 3)) {
			if (gameCenter != null) {
				gameCenter.gameObject.SetActive (true);
			}
		} else {
			if (gameCenter != null) {
				gameCenter.gameObject.SetActive (false);
			}
		}

		// Each icon fills when the star count exceeds its index. For example, 2 stars fill the
		// first two icons and leave the third empty.
		star1.sprite = levelStar > 0 ? starFill : starEmpty;
		star2.sprite = levelStar > 1 ? starFill : starEmpty;
		star3.sprite = levelStar > 2 ? starFill : starEmpty;

		// Stars are hidden in challenge mode and in tutorial chapters, and shown otherwise.
		if (SceneNavigator.mIsChallenge || chapter.IsTutorial) {
			star1.gameObject.SetActive (false);
			star2.gameObject.SetActive (false);
			star3.gameObject.SetActive (false);
		} else {
			star1.gameObject.SetActive (true);
			star2.gameObject.SetActive (true);
			star3.gameObject.SetActive (true);
		}

		setScreenshotImg ();
	}

	public void RegisterClickListener (Action<LevelCellInfo> callback) {
		clickCallback = callback;
	}

	public void OnButtonClicked () {
		if (clickCallback != null) {
			clickCallback (info);
		}
	}

	/// <summary>
	/// Passes only the level; the other arguments to ShowGameCenter are fixed.
	/// </summary>
	public void onGameCenterClick (int level) {
		PlatformUtils.ShowGameCenter(false, level, false, string.Empty, string.Empty, 0);
	}

	public void setScreenshotImg() {
		// Cells without a screenshot slot skip image loading entirely.
		if (screenshotImage == null) {
			return;
		}
		int levelId = GameRecord.GetRealLevelId(info.Level);
		string path = Utils.ImageUtil.GetPassedScreenshotFilePath (true, levelId);

		Texture2D texture = LevelImageCache.Instance.GetCachedImage (path);
		// The passed screenshot is considered only once the level is passed and its file exists; a
		// cached copy alone is not enough.
		if (info.IsPassed && File.Exists (path)) {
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

	private void OnGameCenterClicked() {
		onGameCenterClick (info.Level);
	}

	private void LoadAndShowFromAndroidPath (string path, int levelId, Texture2D texture) {
		// Discards the incoming path and texture, looks up the general screenshot path, and falls
		// back to Resources if nothing is found.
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
		// Resources textures are cached under the Screenshots/id key. If none loads, the image is
		// hidden and cleared so no earlier texture stays on it.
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
